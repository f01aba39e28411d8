using System;
using System.Collections.Generic;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// An expression of the engine's language, read by its own precedence rules (lowest first):
	/// or (|| |), and (&amp;&amp; &amp;), not (!), comparison (= == != &lt;&gt; &lt; &gt; &lt;= &gt;=),
	/// + -, * / %, unary minus, then an operand: ( expression ), a quoted string, a Number
	/// (the grammar type a host substitutes with its own operands), true, false, null, a
	/// FunctionCall or a name, the last three optionally followed by a PathContinuation. It reads
	/// as much as fits. Compiled, the operands come before their operator (postfix).
	/// </summary>
	public class Expression : ICanCompile, ISelfParsing
	{
		/// <summary>
		/// The source text of the expression as written.
		/// </summary>
		public string Text;

		object tree;

		static readonly string[] orOps = { "||", "or", "|" };
		static readonly string[] andOps = { "&&", "and", "&" };
		static readonly string[] compareOps = { "==", "!=", "<>", "<=", ">=", "=", "<", ">" };
		static readonly string[] addOps = { "+", "-" };
		static readonly string[] mulOps = { "*", "/", "%" };

		class Operation
		{
			public string Op;
			public object[] Operands;
		}

		class Literal
		{
			public object Value;
		}

		class Name
		{
			public string Text;
		}

		class Continued
		{
			public object Start;
			public ICanCompile Continuation;
		}

		int ISelfParsing.Parse(Parser parser, int pos)
		{
			object node;
			int end = ParseBinary(parser, pos, 0, out node);
			if (end < 0)
				return -1;
			tree = node;
			Text = parser.Tokens.GetText(pos, end);
			return end;
		}

		public void Compile(CodeStream context)
		{
			CompileNode(tree, context);
		}

		public override string ToString()
		{
			return Text;
		}

		static void CompileNode(object node, CodeStream context)
		{
			if (node is Literal)
				context.AddPostFix(new object[] { ((Literal)node).Value });
			else if (node is Name)
				context.AddPostFix(new NameCommand(((Name)node).Text));
			else if (node is Operation)
			{
				Operation op = (Operation)node;
				foreach (object o in op.Operands)
					CompileNode(o, context);
				context.AddPostFix(new OperatorCommand(op.Op));
			}
			else if (node is Continued)
			{
				CompileNode(((Continued)node).Start, context);
				((Continued)node).Continuation.Compile(context);
			}
			else
				((ICanCompile)node).Compile(context);
		}

		static string[] OpsAt(int level)
		{
			switch (level)
			{
				case 0: return orOps;
				case 1: return andOps;
				case 3: return compareOps;
				case 4: return addOps;
				case 5: return mulOps;
			}
			return null;
		}

		/// <summary>
		/// Reads one precedence level: 0 or, 1 and, 2 not, 3 comparison, 4 + -, 5 * / %, 6 unary
		/// minus and operands.
		/// </summary>
		static int ParseBinary(Parser p, int pos, int level, out object node)
		{
			node = null;

			if (level == 2)
			{
				int q = MatchOp(p, new string[] { "not", "!" }, pos);
				if (q >= 0 && p.TryKeyword("!=", pos) < 0)
				{
					object inner;
					int e = ParseBinary(p, q, 2, out inner);
					if (e < 0)
						return -1;
					node = new Operation { Op = "not", Operands = new object[] { inner } };
					return e;
				}
				return ParseBinary(p, pos, 3, out node);
			}

			if (level == 6)
			{
				int q = p.TryKeyword("-", pos);
				if (q >= 0)
				{
					object inner;
					int e = ParseBinary(p, q, 6, out inner);
					if (e < 0)
						return -1;
					node = new Operation { Op = "neg", Operands = new object[] { inner } };
					return e;
				}
				return ParsePrimary(p, pos, out node);
			}

			int end = ParseBinary(p, pos, level + 1, out node);
			if (end < 0)
				return -1;

			string[] ops = OpsAt(level);
			while (true)
			{
				string op;
				int q = MatchOp(p, ops, end, out op);
				if (q < 0)
					break;
				object right;
				int e = ParseBinary(p, q, level + 1, out right);
				if (e < 0)
					break;
				if (op == "||" || op == "|")
					op = "or";
				else if (op == "&&" || op == "&")
					op = "and";
				node = new Operation { Op = op.ToLowerInvariant(), Operands = new object[] { node, right } };
				end = e;
			}
			return end;
		}

		static int MatchOp(Parser p, string[] ops, int pos)
		{
			string op;
			return MatchOp(p, ops, pos, out op);
		}

		/// <summary>
		/// The first operator of the list written at pos; symbols must not run on into a longer
		/// symbol ("&lt;" is not the start of "&lt;=", "&amp;" not of "&amp;&amp;").
		/// </summary>
		static int MatchOp(Parser p, string[] ops, int pos, out string op)
		{
			foreach (string o in ops)
			{
				int q = p.TryKeyword(o, pos);
				if (q >= 0)
				{
					op = o;
					return q;
				}
			}
			op = null;
			return -1;
		}

		static int ParsePrimary(Parser p, int pos, out object node)
		{
			node = null;
			if (pos >= p.Tokens.Count)
			{
				p.Fail(pos, "a value");
				return -1;
			}

			Token tok = p.Tokens[pos];

			int q = p.TryKeyword("(", pos);
			if (q >= 0)
			{
				Expression inner = new Expression();
				int e = ((ISelfParsing)inner).Parse(p, q);
				if (e < 0)
					return -1;
				e = p.MatchKeyword(")", e);
				if (e < 0)
					return -1;
				node = inner;
				return Continue(p, e, ref node);
			}

			if (tok.Kind == TokenKind.String)
			{
				// The quotes stay (the consumers strip them); the \" and \\ escapes inside are undone.
				node = new Literal { Value = System.Text.RegularExpressions.Regex.Replace(tok.Text, @"\\([\\""'])", "$1") };
				return pos + 1;
			}

			foreach (Parser.Match m in p.ParseType(typeof(Number), pos, false))
			{
				node = m.Value;
				return m.End;
			}

			if (tok.Kind == TokenKind.Word)
			{
				string word = tok.Text.ToLowerInvariant();
				if (word == "true" || word == "false")
				{
					node = new Literal { Value = word == "true" };
					return pos + 1;
				}
				if (word == "null")
				{
					node = new Literal { Value = null };
					return pos + 1;
				}

				foreach (Parser.Match m in p.ParseType(typeof(FunctionCall), pos, false))
				{
					node = m.Value;
					return Continue(p, m.End, ref node);
				}

				node = new Name { Text = tok.Text };
				return Continue(p, pos + 1, ref node);
			}

			p.Fail(pos, "a value");
			return -1;
		}

		/// <summary>
		/// Adds a PathContinuation (or what the host substitutes for it) that follows the operand,
		/// unless what comes after it shows it was not one (an opening parenthesis).
		/// </summary>
		static int Continue(Parser p, int pos, ref object node)
		{
			foreach (Parser.Match m in p.ParseType(typeof(PathContinuation), pos, false))
			{
				if (m.End == pos || !(m.Value is ICanCompile))
					continue;
				if (p.TryKeyword("(", m.End) >= 0)
					break;
				node = new Continued { Start = node, Continuation = (ICanCompile)m.Value };
				return m.End;
			}
			return pos;
		}
	}
}
