/*
 * Lists sample application kinds, serialized to XML as type SampleApp_DD under the same schema
 * namespace that the record types here use.
 */
namespace BribeNia.DbFramework.Schema
{
	using System.Xml.Serialization;
	using System.Windows;
	using ZenriNex;

	using static BribeNia.DbFramework.Schema.Interfaces;

	//##### Enumeration ####
	[XmlType(TypeName="SampleApp_DD", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	[CeliumGenerated]
	public enum SampleApp_DD
	{
		BugListManager,
		DocumentManager,
		HRManager,
		InvoiceManager,
		IPTracker,
		KnowledgeBase,
		MoneyTracker,
		DebatingSystem,
		StellaRepCRM
	}

}
