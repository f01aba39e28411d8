/*
 * Holds a schema and a schema element name, both readable and writable.
 */
namespace ZenriNex
{
	public interface IProvidesSchema
	{
		Schema Schema {get;set;}
		string SchemaElementName {get;set;}
	}
}
