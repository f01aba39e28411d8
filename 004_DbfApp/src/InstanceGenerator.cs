/*
 * Builds a Schema on a separate thread with an enlarged stack, waits for it, and rethrows any
 * stored schemaException wrapped in an ApplicationException.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using ZenriNex;

namespace DbfApp
{
	#region InstanceGenerator class
	public partial class InstanceGenerator
	{
		Exception schemaException;
		Schema schema;

		public Schema CreateSchema(IQueryEngineHost host)
		{
			// The second argument sets the worker's maximum stack size to 4000000 bytes.
			Thread t = new Thread(new ParameterizedThreadStart(InternalCreateSchema),4000000);
			t.Start(host);
			// Join blocks the caller until the worker finishes, so schema is read only after it
			// has been assigned.
			t.Join();
			if (schemaException != null)
				throw new ApplicationException("A problem occurred while setting up the data model: " + schemaException.Message, schemaException);
			return schema;
		}

		public void InternalCreateSchema(Object host)
		{
			schema = InternalCreateSchema2(host as IQueryEngineHost);
		}

	}
	#endregion
}
