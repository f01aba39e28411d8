/*
 * Runs the selected method once with no input to fill an in-memory XML database, whose session is
 * then returned as the query source. The database uses the output schema, so results are shaped by
 * OutputSchemaUri and OutputSchemaComplexType.
 */
using System;
using XmlDbAdapter;
using AppSharp.XAML;
using ZenriNex;

namespace ObleRen
{
	[Serializable]
	public class SelectedMethodQuery : SelectedMethodAction, IQuerySourceSession, ISchemaSource
	{
		public SelectedMethodQuery()
		{
			Type = SelectedMethod.MethodType.Query;
		}

		public string OutputSchemaUri;
		public string OutputSchemaComplexType;

		public QuerySource StartSession()
		{
			XmlDbAdapter.XmlFileDb xmlsome = null;


			xmlsome = new XmlDbAdapter.XmlFileDb();

			// Permission checks and update events are turned off, and the store is cleared before
			// a root of the output type is inserted.
			xmlsome.CheckPermissions = false;
			xmlsome.FireUpdates = false;
			xmlsome.Clear();

			string u = OutputSchemaUri;
			if (Owner.ForceSchemaUri != null)
				u = Owner.ForceSchemaUri;

			xmlsome.DatabaseSchema = Owner.host.FindSchema(u);
			
			xmlsome.RootType = OutputSchemaComplexType;
			xmlsome.InsertNewRoot();

			ActionReturn ret = new ActionReturn();

			RunMethod(null, null, null, null, null, false, out ret);

			// A returned sequence gives its first item as the root, and a single node is used
			// directly; with no data the empty inserted root stays.
			if (ret.Data is IDataSourceSequence)
			{
				IDataSourceSequence s = ret.Data as IDataSourceSequence;
				xmlsome.SetRoot((XmlInfoSet) s.ItemAt(1));
			}
			else
			{
				XmlInfoSet inf = (XmlInfoSet) ret.Data;
				if (inf != null)
					xmlsome.SetRoot(inf);
			}

			return (QuerySource) xmlsome.StartSession();
		}

		public void GetQueryResultSchema(out Schema schema, out string rootType)
		{
			string u = OutputSchemaUri;
			if (Owner.ForceSchemaUri != null)
				u = Owner.ForceSchemaUri;

			schema = Owner.host.FindSchema(u);
			if (schema == null)
				throw new ApplicationException("Schema not found");
			rootType = schema.FindElement(OutputSchemaComplexType).Name;
		}

		public DatabaseFeatures Features
		{
			get
			{
				DatabaseFeatures ret = new DatabaseFeatures();

				return ret;
			}
		}

		public long GetDatabaseSize()
		{
			return 0;
		}
	}
}
