using System;

namespace AppSharp.XAML
{
	/// <summary>Writes a System.Type as its assembly-qualified name, which Compiler.Coerce reads back.</summary>
	public class TypeSerializerSurrogate : ISaveSurrogate
	{
		public string ToText(object value)
		{
			Type t = (Type)value;
			return t.FullName + ", " + t.Assembly.GetName().Name;
		}
	}
}
