/*
 * Enumerations for reminders and reviews, serialized to XML in the shared schema namespace: how
 * often to pester, the reminder kind, three review states and five workflow states.
 */
using System;
using ZenriNex;
using System.Xml.Serialization;

namespace BribeNia.AlleRix.Schema
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="Dbf_PesterType")]
	[global::ZenriNex.CeliumGeneratedAttribute()]
	[SerializableAttribute()]
	public enum Dbf_PesterType {
		ThirtyMinutes,
		Hourly,
		FewHours,
		Daily,
		Weekly,
    }

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="ReminderType")]
	[global::ZenriNex.CeliumGeneratedAttribute()]
	[SerializableAttribute()]
	public enum ReminderType {
		DataEntry,
		Review,
    }

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="Dbf_ReviewState")]
	[global::ZenriNex.CeliumGeneratedAttribute()]
	[SerializableAttribute()]
	public enum Dbf_ReviewState {
		Pending,
		Accepted,
		Rejected,
    }

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="WorkflowState")]
	[global::ZenriNex.CeliumGeneratedAttribute()]
	[SerializableAttribute()]
	public enum WorkflowState {

		/// <summary>
		/// Declared first, so PendingReview is the default value 0 of any unset WorkflowState.
		/// </summary>
		PendingReview,

		Accepted,

		Rejected,

		Canceled,

		Notice,
    }
}
