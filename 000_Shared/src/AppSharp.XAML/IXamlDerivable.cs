namespace AppSharp.XAML
{
	/// <summary>
	/// An object that can take its members from a named base object; the Compiler raises
	/// DeriveObject for each one read with DerivedFrom set.
	/// </summary>
	public interface IXamlDerivable
	{
		FieldOverride[] FieldOverrides { get; set; }
		bool IsDerived { get; set; }
		string DerivedFrom { get; set; }
	}
}
