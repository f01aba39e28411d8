/*
 * Single-member enumeration serialized to XML as _DBF_StandingDataUserGroup_Reports; its only
 * value names the user group approval workflow report.
 */
using System;
using ZenriNex;
using System.Xml.Serialization;

namespace BribeNia.AlleRix.Schema
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_DBF_StandingDataUserGroup_Reports")]
	[global::ZenriNex.CeliumGeneratedAttribute()]
	[SerializableAttribute()]
	public enum _DBF_StandingDataUserGroup_Reports {

		StandingDataUserGroup_ApprovalWorkflow,
    }
}
