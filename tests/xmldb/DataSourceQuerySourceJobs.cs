/*
 * Resolves paths with DataSourceQuerySource against a three-person tree held in memory. One test
 * selects a record by a predicate; the other takes one page of rows after sorting by Name.
 */
using System;
using Xunit;
using XmlDbAdapter;
using ZenriNex;

namespace Tests.XmlDb
{
	public class DataSourceQuerySourceJobs
	{
		/// <summary>A record tree held in memory, the people stored as Cleo, Ada, Bob.</summary>
		static XmlInfoSet Tree(Schema schema)
		{
			XmlInfoSet root = new XmlInfoSet(schema, "Root");
			XmlSequence people = new XmlSequence();
			people.Schema = schema;
			people.SchemaElementName = "Person";
			// The sequence is linked both ways: it is set as root's People child, and root is set
			// as its Parent.
			root["People"] = people;
			people.Parent = root;
			people.Add(XmlFileDbJobs.Person(schema, Guid.NewGuid().ToString(), "Cleo", 29));
			people.Add(XmlFileDbJobs.Person(schema, Guid.NewGuid().ToString(), "Ada", 36));
			people.Add(XmlFileDbJobs.Person(schema, Guid.NewGuid().ToString(), "Bob", 41));
			return root;
		}

		[Fact]
		public void PathWithPredicateFindsTheRecord()
		{
			Schema schema = XmlFileDbJobs.PeopleSchema();
			IDataSourceNode ada = DataSourceQuerySource.ResolvePath("/People[Name=\"Ada\"]", Tree(schema)) as IDataSourceNode;
			Assert.Equal(36, ada.GetChildData("Age"));
		}

		[Fact]
		public void PagesAreTakenFromTheSortedRows()
		{
			Schema schema = XmlFileDbJobs.PeopleSchema();
			QuerySource.QueryRequestDetails req = new QuerySource.QueryRequestDetails();
			// Sorted by Name, the three people put Bob in the middle row. Starting at row 1 and
			// returning one row gives only Bob, so StartingAtRow counts from zero while ItemAt
			// counts from one.
			req.AddSort(true, "Name");
			req.StartingAtRow = 1;
			req.RowsToReturn = 1;
			IDataSourceSequence page = (IDataSourceSequence)DataSourceQuerySource.ResolvePath(CPathExpression.Compile("/People"), Tree(schema), req, true);
			Assert.Equal("Bob", ((IDataSourceNode)page.ItemAt(1)).GetChildData("Name"));
		}
	}
}
