namespace AppSharp.XAML
{
	/// <summary>Writes values of a type that SaveHelper can't write itself as text attributes.</summary>
	public interface ISaveSurrogate
	{
		string ToText(object value);
	}
}
