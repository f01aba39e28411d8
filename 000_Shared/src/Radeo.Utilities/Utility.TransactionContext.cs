namespace Radeo.Utilities
{
	public static partial class Utility
	{
		/// <summary>
		/// What the running action was invoked on: the path, and the schema and type of its input.
		/// Kept per thread.
		/// </summary>
		public class TransactionContext
		{
			string invocationXPath, schemaURI, complexTypeName;

			static TransactionContext Current
			{
				get { return GetOrCreateSlot<TransactionContext>("TxnContext"); }
			}

			public static string InvocationXPath
			{
				get { return Current.invocationXPath; }
				set { Current.invocationXPath = value; }
			}

			public static string SchemaURI
			{
				get { return Current.schemaURI; }
				set { Current.schemaURI = value; }
			}

			public static string ComplexTypeName
			{
				get { return Current.complexTypeName; }
				set { Current.complexTypeName = value; }
			}
		}
	}
}
