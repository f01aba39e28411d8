namespace Radeo.Utilities
{
	/// <summary>A container that keeps extra properties (name, title, icon...) and links for the objects it holds.</summary>
	public interface IExtendedProperties
	{
		void SetExtendedProperty(object obj, string propName, object val);
		object GetExtendedProperty(object obj, string propName);
		bool ContainsObject(object obj);
		PropertyLinkManager LinkManager { get; }
	}
}
