/*
 * Seven report subscription intervals, Daily through EveryYear, serialized to XML as type
 * _DBF_ReportSubFreq in the shared schema namespace.
 */
using System;
using ZenriNex;
using System.Xml.Serialization;

namespace BribeNia.AlleRix.Schema
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_DBF_ReportSubFreq")]
	[global::ZenriNex.CeliumGeneratedAttribute()]
	[SerializableAttribute()]
	public enum _DBF_ReportSubFreq {
		Daily,
		EveryWeek,
		EveryTwoWeeks,
		EveryMonth,
		EveryThreeMonths,
		EverySixMonths,
		EveryYear,
    }
}
