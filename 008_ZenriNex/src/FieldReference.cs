using System;

namespace ZenriNex
{
	/// <summary>
	/// One field a query asks for: its name, the type that holds it when known, the aggregate to
	/// apply, whether rows are grouped by it, and whether file content comes with it.
	/// </summary>
	[Serializable]
	public class FieldReference
	{
		/// <summary>
		/// Whether the content of a file field is fetched. Set_By_Query leaves it to the request's
		/// DownloadFileData.
		/// </summary>
		public enum BlobAction
		{
			Set_By_Query = 0,
			Include = 1,
			DownloadAsRWAStream = 2,

			// The names the stores and callers use for the same actions.
			DOWNLOAD_BLOB = Include,
			Required = Include,
			WholeFile = Include,
			Embed = Include,
			DownloadWhenExecuted = Include
		}

		public string FieldName;
		public string CTypeName;
		public AggregateType AggregateType = AggregateType.None;
		public bool GroupBy;
		public BlobAction DownloadBLOBData = BlobAction.Set_By_Query;

		public FieldReference()
		{
		}

		public FieldReference(string fieldName)
		{
			FieldName = fieldName;
		}

		public FieldReference(string ctypeName, string fieldName)
		{
			CTypeName = ctypeName;
			FieldName = fieldName;
		}

		public override string ToString()
		{
			return FieldName == null ? "?" : FieldName;
		}
	}
}
