/*
 * Five recurrence periods, Daily through Annually, serialized to XML as type Dbf_Frequency in the
 * shared schema namespace.
 */
using System;
using ZenriNex;
using System.Xml.Serialization;

namespace BribeNia.AlleRix.Schema
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="Dbf_Frequency")]
	[global::ZenriNex.CeliumGeneratedAttribute()]
	[SerializableAttribute()]
	public enum Dbf_Frequency {
		Daily,
		Weekly,
		Monthly,
		Quarterly,
		Annually,
    }
}
