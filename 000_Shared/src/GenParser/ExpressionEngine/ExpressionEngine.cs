using System;
using System.Collections;
using System.Globalization;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// Compiles expressions (and, through TypeSubstitutions and a root type, a host's statement
	/// language) into CodeStreams and runs them. Names and functions the expression uses are
	/// looked up through PluginProperties (then DataSource): a function call expects a MethodInfo,
	/// MethodInfo[] or delegate back, a plain name its value.
	/// </summary>
	public class ExpressionEngine
	{
		public delegate object PropertyGetDelegate(ExpressionEngine engine, string name);

		/// <summary>
		/// Looks up names and functions for the running code.
		/// </summary>
		public PropertyGetDelegate PluginProperties;

		/// <summary>
		/// Looks up names that PluginProperties does not give, also under each of SearchPaths
		/// ("path/name").
		/// </summary>
		public PropertyGetDelegate DataSource;

		public string[] SearchPaths;

		/// <summary>
		/// Host data for the lookup delegates.
		/// </summary>
		public object Tag;

		/// <summary>
		/// The host object: passed as the first argument to functions that take one more
		/// parameter than the call gives, and seen by instructions as OperatingContext.Application.
		/// </summary>
		public object Application;

		/// <summary>
		/// Grammar types parsed as other types (key Type, value Type).
		/// </summary>
		public Hashtable TypeSubstitutions = new Hashtable();

		/// <summary>
		/// When set, each instruction run is written to the trace.
		/// </summary>
		public bool Trace;

		/// <summary>
		/// When set, code runs only to find the paths it refers to: functions are not called and
		/// give null.
		/// </summary>
		public bool DiscoverReferences;

		/// <summary>
		/// Time the host allows a script, in seconds.
		/// </summary>
		public double MaxSeconds = 300;

		/// <summary>
		/// The host's cache of compiled code, kept for it.
		/// </summary>
		public object ActiveScriptCache;

		/// <summary>
		/// Parses text as rootType (an ICanCompile grammar class; the engine's own Expression for an
		/// expression) and compiles it. Throws Parser.ParserException when it does not parse.
		/// </summary>
		public CodeStream Compile(string text, Type rootType, Languages language)
		{
			Parser parser = new Parser();
			parser.TypeSubstitutions = TypeSubstitutions;
			object root = parser.Parse(rootType, text, true);

			CodeStream code = new CodeStream(this, rootType);
			code.OrigText = text;
			((ICanCompile)root).Compile(code);
			return code;
		}

		/// <summary>
		/// Runs compiled code and returns what it leaves on top of the stack (a quoted string
		/// without its quotes), or null.
		/// </summary>
		public object Execute(CodeStream code)
		{
			Stack stack = new Stack();
			OperatingContext context = new OperatingContext(this);

			foreach (object item in code.PostFix)
			{
				QueryCodeInstructionBase instr = item as QueryCodeInstructionBase;
				if (instr != null)
				{
					if (Trace)
						System.Diagnostics.Trace.WriteLine("ExpressionEngine: " + instr);
					instr.Execute(stack, context);
				}
				else
					stack.Push(item);
			}

			return stack.Count == 0 ? null : Values.Unquote(stack.Pop());
		}

		/// <summary>
		/// Compiles an expression and runs it.
		/// </summary>
		public object Execute(string expression)
		{
			return Execute(Compile(expression, typeof(Expression), Languages.Expression));
		}

		/// <summary>
		/// Compiles an expression and runs it.
		/// </summary>
		public object ParseExpression(string expression)
		{
			return Execute(expression);
		}

		/// <summary>
		/// The value or function a name stands for: PluginProperties' answer, else DataSource's
		/// for the name and then for each search path joined to it. Throws when neither knows it.
		/// </summary>
		public object Lookup(string name)
		{
			object ret = null;

			if (PluginProperties != null)
				ret = PluginProperties(this, name);

			if (ret == null && DataSource != null)
			{
				ret = DataSource(this, name);
				if (ret == null && SearchPaths != null)
				{
					foreach (string path in SearchPaths)
					{
						ret = DataSource(this, path + "/" + name);
						if (ret != null)
							break;
					}
				}
			}

			if (ret == null && PluginProperties == null && DataSource == null)
				throw new Parser.ParserException("The name '" + name + "' is not defined", 0, 0);

			return ret;
		}

		public override string ToString()
		{
			return "ExpressionEngine" + (Application == null ? "" : " (" + Application.GetType().Name + ")");
		}
	}
}
