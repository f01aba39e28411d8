/*
 * Runs each main ZenriNex job once against small Library data. The jobs are loading schemas from
 * XSD and the text model, compiling and expanding paths, running a query view through the query
 * client and a MemoryStore, and merging records and writing them to XML files. The rest cover JSON
 * round trips with sort, filter, find and grouping, test-list evaluation, synchronizing two
 * stores, and translating input by expressions. Each fact builds its own schema and data, so no
 * state passes between them, and TestHost answers the host calls the jobs make.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using ZenriNex;

namespace Tests.ZenriNexJobs
{
	// One test for each job of the ZenriNex core, each through its own code.
	public class Jobs
	{
		/// <summary>
		/// The Library model of Data.Smodl written as XSD, with the primaryKey attribute marking ID
		/// as the Book key, so the two loaders can be compared.
		/// </summary>
		const string Xsd =
			"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:cel='http://www.serviceframework.com/schema/celium_0_0_0_1.xsd'>" +
			"<xs:element name='Library'><xs:complexType><xs:sequence>" +
			"<xs:element name='Book' type='Book' maxOccurs='unbounded'/>" +
			"</xs:sequence></xs:complexType></xs:element>" +
			"<xs:complexType name='Book'><xs:sequence>" +
			"<xs:element name='ID' type='xs:string' cel:primaryKey='true'/>" +
			"<xs:element name='Title' type='xs:string'/>" +
			"<xs:element name='Author' type='xs:string'/>" +
			"<xs:element name='Pages' type='xs:decimal'/>" +
			"</xs:sequence></xs:complexType></xs:schema>";

		[Fact]
		public void SchemaFromXsdAndFromSmodlDescribeTheSameTypes()
		{
			// LoadXsd reads from a path, so the text goes through a temporary file that is deleted
			// once it is loaded.
			string file = Path.GetTempFileName();
			File.WriteAllText(file, Xsd);
			Schema fromXsd = new Schema();
			fromXsd.LoadXsd(file);
			File.Delete(file);
			Schema fromSmodl = Data.Library();

			Assert.Equal("Library", fromXsd.Root.Name);
			Assert.Equal("ID", fromXsd.FindElement("Book").PrimaryKey.Field1);
			Assert.Equal(typeof(decimal), fromSmodl.FindElement("Book").FindField("Pages").PrimitiveDataType);
			Assert.True(fromSmodl.Root.FindField("Book").Sequence);
			Assert.Equal("library", fromSmodl.Uri);
			// Beyond the single facts above, the two loaded schemas must also compare equal as a
			// whole.
			Assert.True(Schema.CompareSchema(fromXsd, fromSmodl, true));
		}

		[Fact]
		public void CPathCompilesCombinesAndExpandsAgainstAContextRow()
		{
			Schema schema = Data.Library();
			CPathExpression quick = CPathExpression.Compile("/Book[ID=\"b1\"]");
			Assert.Equal("b1", quick.GetLastPathItem().GetIDPredicate());
			Assert.Equal("/Library/Book", CPathExpression.Combine("/Library", "/Book"));
			Assert.Equal("/Book[ID=\"b1\"]/Pages", CPathExpression.Combine(quick, CPathExpression.Compile("/Pages")).ToString());

			DataTable table = new DataTable();
			table.Columns.Add("Name");
			DataRow row = table.Rows.Add("Ann");
			// The context item binds the DataRow to $row, so expansion replaces $row/Name with the
			// row's Name value, "Ann", and records "Name" as a field the path used.
			ContextPathItem[] pidl = { new DataRowContextPathItem(row, "/Book", schema.Root) };
			CPathExpression full = CPathExpression.Compile("/Book[Author=$row/Name]");
			string expanded = null;
			ArrayList fields = new ArrayList();
			full.Expand(schema, pidl, ref expanded, ref fields, null);

			Assert.Equal("/Book[Author=\"Ann\"]", expanded);
			Assert.Equal(new object[] { "Name" }, fields.ToArray());
		}

		[Fact]
		public void QueryViewRunsThroughTheQueryClientAgainstASource()
		{
			Schema schema = Data.Library();
			MemoryStore store = Data.Store(schema, Data.Book(schema, "b1", "Dune", "Herbert", 412), Data.Book(schema, "b2", "Emma", "Austen", 474));
			TestHost host = new TestHost();
			// Only the source name "Library" resolves, to the store; any other name gets null.
			host.Calls["Resolve"] = args => (string)args[0] == "Library" ? store : null;
			QueryView view = new QueryView();
			view.Source = "Library";
			view.TypeName = "Book";
			view.Path = "/Book[Author=\"Austen\"]";
			view.SelectedColumns = new SelectedColumn[] { new SelectedColumn() };
			view.SelectedColumns[0].ColumnName = "Title";
			// FinishedSetup gets the host through HostServices before Initialize, which takes the
			// host directly.
			view.FinishedSetup(new HostServices(host.Host));
			view.Initialize(host.Host, System.Drawing.SystemFonts.DefaultFont);
			QueryClient client = new QueryClient(host.Host);
			string expandedPath = null;
			ArrayList fieldsInPath = new ArrayList();

			// The view's path narrows the two books to those by Austen, so a single record, Emma,
			// comes back.
			IDataSourceSequence result = (IDataSourceSequence)client.RunQueryView(host.Host, client, null, view, true, ref expandedPath, ref fieldsInPath);

			Assert.Equal(1, result.Count);
			// Positions start at 1, so the only result is ItemAt(1).
			Assert.Equal("Emma", ((IDataSourceNode)result.ItemAt(1)).GetChildData("Title"));
			Assert.Equal("/Book[Author=\"Austen\"]", expandedPath);
			Assert.Same(store, client.SourceSession);
			Assert.Equal("Book", view.CType.Name);
			// Only Title was selected, yet the request also lists ID, the Book key; the names are
			// sorted because their order is not asserted.
			Assert.Equal(new[] { "ID", "Title" }, Array.ConvertAll(store.LastRequest.Fields, f => f.FieldName).OrderBy(n => n));
		}

		[Fact]
		public void InfoSetMergesWritesAndReadsBackThroughXmlFile()
		{
			Schema schema = Data.Library();
			XmlInfoSet book = Data.Book(schema, "b1", "Dune", "Herbert", 412);
			// The delta is untyped and holds only Title, so Merge replaces the title and leaves
			// ID, Author and Pages as they were, 412 pages included.
			XmlInfoSet delta = new XmlInfoSet();
			delta["Title"] = "Dune Messiah";
			book.Merge(delta);
			XmlInfoSet root = new XmlInfoSet(schema, "Library");
			XmlSequence books = new XmlSequence();
			books.Add(book);
			root["Book"] = books;
			root.Name = "Library";
			string file = Path.GetTempFileName();
			Hashtable counters = new Hashtable();
			// A counter stored with the file; the reload must hand back 7 for Book.
			counters["Book"] = 7;

			root.WriteToFile(file, "1.0", counters);
			Hashtable readCounters = new Hashtable();
			XmlInfoSet loaded = (XmlInfoSet)XmlFile.LoadFile(file, schema, schema.Root, false, readCounters);
			// The stamp joins the schema uri "library" with the version "1.0" passed to
			// WriteToFile, giving "library.version.1.0".
			string stamp = XmlFile.GetFileSchema(file);
			File.Delete(file);

			XmlInfoSet back = (XmlInfoSet)((XmlSequence)loaded["Book"]).ItemAt(1);
			Assert.Equal("Dune Messiah", back["Title"]);
			Assert.Equal(412m, back["Pages"]);
			Assert.Equal(7, readCounters["Book"]);
			Assert.Equal("library.version.1.0", stamp);

			// Parsed with no schema: Row holds the text "1" and Book has child elements, so
			// inference types Row as double and Book as a complex field.
			XmlInfoSet untyped = (XmlInfoSet)XmlFile.LoadText("<Shelf><Row>1</Row><Book><Title>X</Title></Book></Shelf>");
			Schema inferred = untyped.InferSchema("Shelf");
			Assert.Equal(typeof(double), inferred.FindElement("Shelf").FindField("Row").PrimitiveDataType);
			Assert.False(inferred.FindElement("Shelf").FindField("Book").IsTypePrimitive);
		}

		[Fact]
		public void SequenceGoesToJsonAndBackAndSortsFiltersFindsAndGroups()
		{
			Schema schema = Data.Library();
			XmlSequence books = new XmlSequence();
			books.Schema = schema;
			books.SchemaElementName = "Book";
			books.Add(Data.Book(schema, "b1", "Emma", "Austen", 474));
			books.Add(Data.Book(schema, "b2", "Dune", "Herbert", 412));
			books.Add(Data.Book(schema, "b3", "Persuasion", "Austen", 249));

			// Round trip through ToJSON and FromJSONSequence with the Book type; the third
			// record's Pages comes back as the decimal 249.
			XmlSequence back = (XmlSequence)XmlSequence.FromJSONSequence(XmlSequence.ToJSON(books, null), schema.FindElement("Book"));
			Assert.Equal(3, back.Count);
			Assert.Equal(249m, ((IDataSourceNode)back.ItemAt(3)).GetChildData("Pages"));

			// Ascending by Title gives Dune, Emma, Persuasion, so Dune moves to position 1.
			books.Sort(true, "Title");
			Assert.Equal("Dune", ((IDataSourceNode)books.ItemAt(1)).GetChildData("Title"));
			TestList austen = new TestList();
			austen.AddSingleTest("Author", "=", "Austen");
			// Emma and Persuasion are by Austen, hence 2.
			Assert.Equal(2, ((XmlSequence)books.ApplyFilter(austen)).Count);
			Assert.Equal("b2", books.FindNode("Title", "Dune").GetChildData("ID"));

			// Grouping by Author yields one group per distinct author, Austen and Herbert, and
			// each group node keeps its records under GroupContent, two for Austen.
			XmlSequence groups = BaseSequence.PerformGrouping("Author", books, BaseSequence.GroupAggregateType.Sum);
			IDataSourceNode austenGroup = groups.FindNode("Author", "Austen");
			Assert.Equal(2, groups.Count);
			Assert.Equal(2, ((XmlSequence)austenGroup.GetChildData("GroupContent")).Count);
		}

		[Fact]
		public void TestListMergesConditionsAndEvaluatesTypedRecords()
		{
			Schema schema = Data.Library();
			TestList tests = new TestList();
			// The two Pages tests combine into the range above 300 up to 500, while the two Author
			// tests act as alternatives: Dune by Herbert at 412 passes, Persuasion fails on 249
			// pages, and Ulysses at 450 fails on its author.
			tests.AddSingleTest("Pages", ">", "300");
			tests.AddSingleTest("Pages", "<=", "500");
			tests.AddSingleTest("Author", "=", "Austen");
			tests.AddSingleTest("Author", "=", "Herbert");

			Assert.True(tests.Evaluate(Data.Book(schema, "b1", "Dune", "Herbert", 412)));
			Assert.False(tests.Evaluate(Data.Book(schema, "b2", "Persuasion", "Austen", 249)));
			Assert.False(tests.Evaluate(Data.Book(schema, "b3", "Ulysses", "Joyce", 450)));
		}

		[Fact]
		public void SynchronizerTransfersRecordsAndDeletesThoseDeletedAtTheSource()
		{
			Schema schema = Data.Library();
			XmlInfoSet dune = Data.Book(schema, "b1", "Dune", "Herbert", 412);
			MemoryStore source = Data.Store(schema, dune, Data.Book(schema, "b2", "Emma", "Austen", 474));
			// The target already holds b1, so the transfer must add only b2 and merge, ending with
			// two books.
			MemoryStore target = Data.Store(schema, Data.Book(schema, "b1", "Dune", "Herbert", 412));
			TestHost host = new TestHost();
			Synchronizer.TransferConfig cfg = new Synchronizer.TransferConfig();
			cfg.Host = host.Host;
			cfg.CType = schema.FindElement("Book");
			cfg.Source = source.StartSession();
			cfg.SourcePath = CPathExpression.Compile("/Book");
			cfg.Target = target.StartSession();
			cfg.TargetPath = CPathExpression.Compile("/Book");
			cfg.RequiresMerge = true;

			Synchronizer.Transfer(cfg);

			XmlSequence copied = (XmlSequence)target.Root["Book"];
			Assert.Equal(2, copied.Count);
			Assert.Equal("Emma", copied.FindNode("ID", "b2").GetChildData("Title"));

			XmlSequence sourceBooks = (XmlSequence)source.Root["Book"];
			// Tracking is switched on before the removal so the sequence records the deletion of
			// dune, which the second transfer carries to the target.
			sourceBooks.TrackChanges = true;
			sourceBooks.Remove(dune);
			Synchronizer.Transfer(host.Host, cfg.CType, sourceBooks, copied, cfg.Source, CPathExpression.Compile("/Book"),
				cfg.Target, CPathExpression.Compile("/Book"), false, null, true, true, null, cfg);
			// b1 is gone from the target because it was deleted at the source.
			Assert.Null(copied.FindNode("ID", "b1"));
		}

		[Fact]
		public void TranslatorBuildsTheInputOfATypeFromExpressions()
		{
			Schema schema = Data.Library();
			XmlInfoSet input = new XmlInfoSet();
			input["Name"] = "Dune";
			input["Due"] = Radeo.Utilities.Utility.NullDate;
			// Each Input child is an expression over the input's fields: Name + " (copy)" gives
			// "Dune (copy)", and DateTime_IsNull(Due) on the null date gives the text "True".
			string translation = "<Input><Title>Name + \" (copy)\"</Title><Author>DateTime_IsNull(Due)</Author></Input>";
			XmlTranslator translator = new XmlTranslator();

			IDataSourceNode result = translator.Translate(new TestHost().Host, input, translation, schema.FindElement("Book"));

			Assert.Equal("Dune (copy)", result.GetChildData("Title"));
			Assert.Equal("True", result.GetChildData("Author"));
			// The result takes the element name of the type it was built for.
			Assert.Equal("Book", result.SchemaElementName);
			// A null from Validate means the translation has no error against Book.
			Assert.Null(translator.Validate(translation, schema.FindElement("Book")));
			Assert.Equal(Radeo.Utilities.Utility.NullDate, XmlTranslator.ExecuteFunction(null, "DateTime_Null"));
		}
	}
}
