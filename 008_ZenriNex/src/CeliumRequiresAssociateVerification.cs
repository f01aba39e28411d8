/*
 * Exception recording that a change to a type at a path needs associate verification for a group;
 * ActionReturn.RequiresWorkflow attaches one to a warning.
 */
using System;
using static ZenriNex.Schema;

namespace ZenriNex
{
	/// <summary>
	/// Summary description for CeliumRequiresAssociateVerification.
	/// </summary>
	public class CeliumRequiresAssociateVerification : Exception
	{
		public CeliumRequiresAssociateVerification(ComplexType ctype, string path, string group) : base("Change requires associate verification. Workflow system must be enabled.")
		{
			CType=ctype;
			Path=path;
			Group=group;
		}

		public Schema.ComplexType CType;
		public string Path;
		public string Group;
	}
}
