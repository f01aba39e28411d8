namespace AppSharp.XAML
{
	/// <summary>An object whose [Mandatory] members the Compiler checks after reading it.</summary>
	public interface IHasMandatory
	{
	}
}
