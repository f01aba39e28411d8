namespace AppSharp.XAML
{
	/// <summary>An object told by SaveHelper before and after it is written.</summary>
	public interface ISerializePrepare
	{
		void PreSerializePreparation(object parent);
		void PostSerialize(object parent);
	}
}
