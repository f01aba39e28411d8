#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema
{
	using System.Xml.Serialization;
	using Radeo.Utilities;
	using ZenriNex;
	using static ZenriNex.QuerySource;
	
}
#pragma warning restore 1591
