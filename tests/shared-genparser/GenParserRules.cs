/*
 * Checks how GenParser turns text into the project's grammar object trees: CPath through
 * QueryView.CompilePath, full-text search through a Parser built directly, and SMODL through
 * SmodlAdapter.Compile. The assertions read the shape of the result: which node type a choice
 * produced, list lengths, and operators and literals kept as whole tokens. EngineRuns then checks
 * the expression engine computing values from DataRow columns, calling QueryExpressions functions,
 * and running BizScript statements through type substitutions.
 */
using System;
using System.Data;
using GenParser;
using GenParser.ExpressionEngine;
using ObleRen.BizScript;
using Xunit;
using ZenriNex;

namespace Tests.SharedGenParser
{
	// The grammar rules of GenParser.Parser, fed through the project's own grammar classes
	// (QueryView.CompilePath hands the text straight to the parser, SmodlAdapter.Compile a tokenizer).
	public class ParserRules
	{
		[Fact]
		public void OptionalPartsThatAreLeftOutStayNull()
		{
			CPathExpression p = QueryView.CompilePath("/Users/Roles");

			// With no predicate anywhere, the path's Pred and each step's Predicate stay null, not
			// empty.
			Assert.Null(p.Pred);
			Assert.Equal(2, p.Path.Length);
			Assert.Null(p.Path[1].Predicate);
		}

		[Fact]
		public void OneOfTakesTheAlternativeThatLetsTheRestParse()
		{
			// "$db", "$row(...)" and "$row/..." all start with "$": each alternative that fails
			// further on gives way to the next.
			Assert.IsType<DbStoreSpecifier>(QueryView.CompilePath("$db/Users").Dot);
			Assert.IsType<RowSpecifier>(QueryView.CompilePath("$row(Owner)/Users").Dot);
			Assert.IsType<CSourcePath>(QueryView.CompilePath("$row/Owner/Users").Dot);
			// Inside a predicate, "$row/Owner" becomes a CPathRowFieldReference on the right-hand
			// side. At the start of a path it became a CSourcePath.
			object rhs = QueryView.CompilePath("/Users[ID=$row/Owner]").Path[0].Predicate.Items[0].RHS;
			Assert.IsType<CPathRowFieldReference>(rhs);
		}

		[Fact]
		public void ListsReadItemsBetweenTheirSeparators()
		{
			CPathExpression p = QueryView.CompilePath("/Apps[Name=\"x\", Rank>=-2]/Model/Fields");

			Assert.Equal(new[] { "Apps", "Model", "Fields" }, Array.ConvertAll(p.Path, i => i.Name));
			Assert.Equal(2, p.Path[0].Predicate.Items.Length);
			// ">=" is read as one comparator, and "-2" keeps its sign as one literal.
			Assert.Equal(">=", p.Path[0].Predicate.Items[1].Comparator);
			Assert.Equal("-2", p.Path[0].Predicate.Items[1].RHS.ToString());
		}

		[Fact]
		public void ListWithoutSeparatorOfUnquotedLiterals()
		{
			Parser p = new Parser(typeof(FullTextSearchExpression), "invoice \"due date\"", false);
			FullTextSearchExpression expr = (FullTextSearchExpression)p.Root;

			// The quoted phrase is a single term with its quotes removed.
			Assert.Equal(new[] { "invoice", "due date" }, expr.SearchTerms);
			// Both terms occur in the text despite the capital "I", giving 100.
			Assert.Equal(100, expr.ContainsWords("Invoice: due date passed"));
		}

		[Fact]
		public void AParseErrorTellsLineAndPosition()
		{
			Parser.ParserException ex = Assert.Throws<Parser.ParserException>(() => QueryView.CompilePath("/Apps/Model]"));

			Assert.Equal(1, ex.Line);
			// "/Apps/Model" is 11 characters, so the stray ']' is at position 12; Position counts
			// from 1.
			Assert.Equal(12, ex.Position);
			Assert.Contains("']'", ex.Message);
		}

		[Fact]
		public void SmodlBlocksCommentsAndBlankLineSeparators()
		{
			// The text has a version line with a trailing comment, then a type block. Its "Note ?"
			// field is optional and carries its own comment. A blank line separates that block
			// from an enum whose second entry has sort value 2.
			string text = "schema version 2 // Sales data\n" +
				"type Order (\"Order\")\n\tNumber :int key\n\tNote ? // free text, kept\n\n" +
				"enum Status\n\tOpen (\"Open\") :1\n\tClosed :2\n";

			SmodlAdapter.SmodlGrammar g = SmodlAdapter.Compile(text);

			Assert.Equal("2", g.Info.Version.VerNum);
			// The comment comes back without its "//" and without the leading space.
			Assert.Equal("Sales data", g.Info.Comment.GetText());
			SmodlAdapter.TypeBlock order = (SmodlAdapter.TypeBlock)g.Entries[0].Item;
			Assert.Equal(2, order.Entries.Length);
			Assert.NotNull(order.Entries[1].IsOptional);
			Assert.Equal("free text, kept", order.Entries[1].Comment.GetText());
			SmodlAdapter.EnumBlock status = (SmodlAdapter.EnumBlock)g.Entries[1].Item;
			Assert.Equal("2", status.Entries[1].Sort.SortVal);
		}
	}

	// The expression engine compiling and running code.
	public class EngineRuns
	{
		static DataRow Row()
		{
			DataTable t = new DataTable();
			t.Columns.Add("Amount", typeof(double));
			t.Columns.Add("Status", typeof(string));
			// One row with Amount 10.0 and Status "Open"; Rows.Add returns the row it added.
			return t.Rows.Add(10.0, "Open");
		}

		[Fact]
		public void AColumnExpressionIsComputedFromTheRow()
		{
			ColumnDef col = new ColumnDef();
			col.Expression = "(Amount + 2) * 3 - 1";

			// (10 + 2) * 3 - 1 = 35.
			Assert.Equal(35.0, col.Evaluate(Row()));
		}

		[Fact]
		public void QuotedLiteralsCompareWithoutTheirQuotes()
		{
			ColumnDef col = new ColumnDef();
			col.Expression = "Status = \"Open\" and not(Amount < 5)";

			// Status = "Open" is true and Amount < 5 is false, so not(...) is true and the whole
			// expression is true.
			Assert.Equal(true, col.Evaluate(Row()));
		}

		[Fact]
		public void ScriptFunctionsAreCalledWithTheApplicationFirst()
		{
			ExpressionEngine engine = new ExpressionEngine();
			engine.Application = new QueryExpressions();
			engine.PluginProperties = QueryExpressions.Execute;

			// Start 1 is zero-based and length is 3, so "abcdef" gives "bcd".
			Assert.Equal("bcd", engine.Execute("Substring(\"abcdef\", 1, 3)"));
		}

		[Fact]
		public void AnUnknownFunctionIsAParserError()
		{
			ExpressionEngine engine = new ExpressionEngine();
			engine.Application = new QueryExpressions();
			engine.PluginProperties = QueryExpressions.Execute;

			// The unknown name fails at parse time, and the exception message names the function.
			Parser.ParserException ex = Assert.Throws<Parser.ParserException>(() => engine.Execute("NoSuchFunction(1)"));
			Assert.Contains("NoSuchFunction", ex.Message);
		}

		[Fact]
		public void SubstitutedTypesPutTheHostGrammarIntoExpressions()
		{
			// As QueryExpressions.SetUpExpressionEngine sets them up: BizScript operands (#var
			// paths, load, record ...) stand where the engine's grammar has Number.
			ExpressionEngine engine = new ExpressionEngine();
			engine.TypeSubstitutions.Add(typeof(Number), typeof(ExpressionPath));
			engine.TypeSubstitutions.Add(typeof(CPathRowFieldReference), typeof(Expression));
			engine.TypeSubstitutions.Add(typeof(PathContinuation), typeof(PathContinuationSequence));
			QueryExpressions program = new QueryExpressions();
			program.CurrentProgramState.Vars.Add("total", 40.0);
			engine.Application = program;
			engine.PluginProperties = QueryExpressions.Execute;

			// With #total = 40: #x = 40 / 8 = 5, then 5 * 3 = 15, and return gives 15 - 1 = 14.
			foreach (string line in new[] { "var #x = #total / 8", "set #x = #x * (2 + 1)", "return #x - 1" })
				engine.Execute(engine.Compile(line, typeof(BizScriptStatement), Languages.Expression));

			Assert.Equal(14.0, program.ReturnValue);
		}

		[Fact]
		public void AnOperatorOnTheWrongValueIsARuntimeError()
		{
			ExpressionEngine engine = new ExpressionEngine();
			engine.PluginProperties = (e, name) => null;

			// PluginProperties returns null for every name. A string times a number parses, then
			// fails when it runs.
			Assert.Throws<ExpressionRuntimeException>(() => engine.Execute("\"abc\" * 2"));
		}
	}
}
