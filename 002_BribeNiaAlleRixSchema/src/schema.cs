/*
 * Declares two int-backed enums, each mapped by XmlType to a schema type name in the same
 * namespace, so XmlSerializer writes members by name.
 */
namespace BribeNia.AlleRix.Schema
{
	using System.Xml.Serialization;
	using System.Xml.Schema;
	using ZenriNex;

	[CeliumGeneratedAttribute()] 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_DBF__Test_Reports")]
	public enum _DBF__Test_Reports : int
	{
		_Test_test,
	}

	[CeliumGeneratedAttribute()] 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_Permissions")]
	public enum _Permissions : int
	{
		/// <summary>
		/// As the sole member, Admin is value 0, which is also the default of any uninitialized
		/// _Permissions field.
		/// </summary>
		Admin,
	}
}
