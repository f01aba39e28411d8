/*
 * Checks the rules behind those jobs: path parse errors, the full path grammar with row, db,
 * context and parameter prefixes, and clone round trips. It also covers expansion against a
 * schema, path comparison, a refused transfer, change tracking, conflicting filter tests and
 * lookup in a referenced schema. Each fact stands alone on fresh Library data from Data.
 */
using System;
using System.Collections;
using Xunit;
using ZenriNex;

namespace Tests.ZenriNexJobs
{
	// The rules, branches and error paths the jobs rest on.
	public class Rules
	{
		[Fact]
		public void APathThatDoesNotParseThrowsAParserError()
		{
			// The predicate has a field and an operator but no value.
			Assert.Throws<GenParser.Parser.ParserException>(() => CPathExpression.Compile("/Book[Title=]"));
		}

		[Fact]
		public void FullGrammarReadsSpecifiersTheQuickParsersLeave()
		{
			// The leading $row(Owner) becomes a row specifier on Dot naming the field Owner, and
			// each predicate item keeps its own operator.
			CPathExpression row = CPathExpression.Compile("$row(Owner)/Book[Pages>=100, Author!=\"Joyce\"]");
			Assert.Equal("Owner", ((RowSpecifierField)((RowSpecifier)row.Dot).Field).FieldName);
			Assert.Equal(">=", row.Path[0].Predicate.Items[0].Comparator);
			// The unquoted literal 100 is read as a double, while the quoted literal stays a
			// string.
			Assert.Equal(100d, row.Path[0].GetPredicate().GetValue("Pages"));
			Assert.Equal("Joyce", row.Path[0].GetPredicate().GetValue("Author"));
			Assert.IsType<DbStoreSpecifier>(CPathExpression.Compile("$db/Book").Dot);
		}

		[Fact]
		public void AClonedPathReadsBackWithItsOperators()
		{
			CPathExpression clone = CPathExpression.Compile("/Book[Title like \"D*\", Pages>=100]").Clone();

			// Cloning keeps the operators but writes the predicate items with no space after the
			// comma.
			Assert.Equal("/Book[Title like \"D*\",Pages>=100]", clone.ToString());
			Assert.Equal("like", clone.Path[0].Predicate.Items[0].Comparator);
			Assert.Equal("context(Book)/Author", CPathExpression.Compile("context(Book)/Author").Clone().ToString());
			Assert.Equal("&p/Book[ID=\"b1\"]", CPathExpression.Compile("&p/Book[ID=\"b1\"]").Clone().ToString());
		}

		[Fact]
		public void ExpandingAPathThroughAFieldTheSchemaLacksFails()
		{
			string path = null;
			ArrayList fields = new ArrayList();
			ApplicationException ex = Assert.Throws<ApplicationException>(() =>
				CPathExpression.Compile("/Shelf").Expand(Data.Library(), null, ref path, ref fields, null));
			Assert.Contains("Shelf", ex.Message);
			Assert.Null(Data.Library().FindElement("Shelf"));
		}

		[Fact]
		public void ComparingPathsChecksNamesAndTheKeysTheyShare()
		{
			// A path with the same key matches a longer one that extends it.
			Assert.True(CPathExpression.Compare("/Book[ID=\"b1\"]", "/Book[ID=\"b1\"]/Pages"));
			Assert.False(CPathExpression.Compare("/Book[ID=\"b1\"]", "/Book[ID=\"b2\"]"));
			// Order matters: a first path longer than the second does not match.
			Assert.False(CPathExpression.Compare("/Book/Pages", "/Book"));
		}

		[Fact]
		public void ATransferTheTargetRefusesFailsWithTheNumberOfItems()
		{
			Schema schema = Data.Library();
			MemoryStore source = Data.Store(schema, Data.Book(schema, "b1", "Dune", "Herbert", 412), Data.Book(schema, "b2", "Emma", "Austen", 474));
			MemoryStore target = new MemoryStore(schema);
			// Every insert into the target is refused, so both books fail and the error reports
			// the count 2.
			target.FailInserts = true;
			Synchronizer.TransferConfig cfg = new Synchronizer.TransferConfig();
			cfg.Host = new TestHost().Host;
			cfg.CType = schema.FindElement("Book");
			cfg.Source = source.StartSession();
			cfg.SourcePath = CPathExpression.Compile("/Book");
			cfg.Target = target.StartSession();
			cfg.TargetPath = CPathExpression.Compile("/Book");

			ApplicationException ex = Assert.Throws<ApplicationException>(() => Synchronizer.Transfer(cfg));
			Assert.Equal("Transfer failed on 2 item(s)", ex.Message);
			// MemoryStore checks FailInserts before creating the sequence, so the target's Book
			// field stays null.
			Assert.Null(target.Root["Book"]);
		}

		[Fact]
		public void TrackedChangesHoldTheKeyAndTheChangedFieldsOnly()
		{
			Schema schema = Data.Library();
			XmlInfoSet book = Data.Book(schema, "b1", "Dune", "Herbert", 412);
			book.TrackChanges = true;
			// The text "420" is converted to the decimal type of Pages when assigned.
			book["Pages"] = "420";

			// With true, the change record holds the key and Pages but not the unchanged Title,
			// and afterwards the book reports no pending changes.
			XmlInfoSet changes = (XmlInfoSet)book.GetChanges(true);

			Assert.Equal(420m, book["Pages"]);
			Assert.Equal("b1", changes["ID"]);
			Assert.Equal(420m, changes["Pages"]);
			Assert.Null(changes["Title"]);
			Assert.False(book.HasChanges);
		}

		[Fact]
		public void ConflictingTestsOnOneFieldAreRefused()
		{
			TestList tests = new TestList();
			tests.AddSingleTest("Pages", "=", 10);
			// An equality test already fixes the value of Pages, so a range test on the same field
			// is refused with an error naming the field.
			ApplicationException ex = Assert.Throws<ApplicationException>(() => tests.AddSingleTest("Pages", ">", 5));
			Assert.Contains("Pages", ex.Message);
		}

		[Fact]
		public void TypesOfAReferencedSchemaAreFoundByPrefix()
		{
			Schema library = Data.Library();
			Schema shop = Schema.CreateSimpleSchema("Shop", "Name", typeof(string));
			// The first referenced schema gets the prefix "a", and its types are found through the
			// referring schema as "a:Book", the very same element object.
			string prefix = shop.AddReference(library);

			Assert.Equal("a", prefix);
			Assert.Same(library.FindElement("Book"), shop.FindElement(prefix + ":Book"));
		}
	}
}
