/*
 * Serves two fixed in-memory records as a read-only external data source. InitializeDataSource
 * must run before Query, because Query builds each record against the complex type it stores, and
 * ctype is null until then. Delete, Insert and Update always throw.
 */
using System;
using ZenriNex;
using static ZenriNex.Schema;
using BribeNia.DbFramework;

namespace DbfSupportMod
{
	public class DemoDataSource : ICelExternalDataSource
	{
		public AppObjects App;
		/// <summary>
		/// Both IDs are new random GUIDs for each instance, so they differ between instances and
		/// runs.
		/// </summary>
		string guid1 = Guid.NewGuid().ToString();
		string guid2 = Guid.NewGuid().ToString();
		[DbfMethod(DbfMethodTypes.InitializeNonpersistent)]
		public void Initialize()
		{
		}

		public ZenriNex.ActionReturn Delete(ZenriNex.CPathExpression path, ZenriNex.UpdateDetails ud)
		{
			// Writes are rejected by throwing, not by returning a failed ActionReturn.
			throw new ApplicationException("Trying to delete: " + path.ToString());
		}

		public ZenriNex.ActionReturn Insert(ZenriNex.CPathExpression path, ZenriNex.IDataSourceNode node, ZenriNex.UpdateDetails ud)
		{
			throw new ApplicationException("Trying to insert: " + node.ToString());
		}

		public ZenriNex.IDataSource Query(ZenriNex.CPathExpression path, ZenriNex.QuerySource.QueryRequestDetails qrd)
		{
			XmlSequence seq = new XmlSequence();
			seq.Schema = ctype.OwnerSchema;
			seq.SchemaElementName = ctype.Name;

			XmlInfoSet xd = new XmlInfoSet(ctype.OwnerSchema, ctype.Name);
			xd["ID"] = guid1;
			xd["Stock"] = "HELLO";
			xd["Price"] = 10.5;
			// A record is skipped only when the last path step has a predicate whose ID differs
			// from it. With no predicate, both records are returned.
			if (!(path.GetLastPathItem().HasPredicate() && path.GetLastPathItem().GetIDPredicate() != guid1))
			{
				seq.Add(xd);
			}

			xd = new XmlInfoSet(ctype.OwnerSchema, ctype.Name);
			xd["ID"] = guid2;
			xd["Stock"] = "THERE";
			xd["Price"] = 12.3;
			if (!(path.GetLastPathItem().HasPredicate() && path.GetLastPathItem().GetIDPredicate() != guid2))
			{
				seq.Add(xd);
			}
			return seq;
		}

		public ZenriNex.ActionReturn Update(ZenriNex.CPathExpression path, ZenriNex.IDataSourceNode node, ZenriNex.UpdateDetails ud)
		{
			throw new ApplicationException("Trying to update: " + node.ToString());
		}

		public void InitializeDataSource(ZenriNex.IQueryEngineHost host, ComplexType ctype)
		{
			this.ctype = ctype;
			this.host = host;
		}

		private ComplexType ctype;
		private IQueryEngineHost host;
	}
}
