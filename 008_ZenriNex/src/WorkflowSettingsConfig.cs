/*
 * Names the database, the group list and the fields of each workflow record: governance, inbox,
 * subject, message, date, path, XML, transaction, acceptance, operation, user and notes.
 */
using System;
using Radeo.Utilities;
using static Radeo.Utilities.Utility;
using static ZenriNex.Schema;

namespace ZenriNex
{
	[Serializable]
	public class WorkflowSettingsConfig
	{
		public bool Enabled=false;
		public string Database;
		public string GroupListPath;
		public string GroupNameField;

		public string GovernanceField;
		public string GovernancePathField;
		public string InBoxField;
		public string SubjectField;
		public string MessageField;
		public string DateField;
		public string PathField;
		public string XMLField;
		public string TransactionIDField;
		public string AcceptedByField;
		public string OperationField;
		public string UserIDField;
		public string NotesField;
	}
}
