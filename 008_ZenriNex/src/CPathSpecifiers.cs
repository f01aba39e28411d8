using GenParser;

namespace ZenriNex
{
	/// <summary>
	/// "context(Type)": the path starts at the current context record of that type.
	/// </summary>
	public class ContextSpecifier
	{
		[Order(1)]
		public string Context = "context";

		[Order(2)]
		public string Open = "(";

		[Order(3)]
		[Literal(true)]
		public string ComplexTypeName;

		[Order(4)]
		public string Close = ")";

		public override string ToString()
		{
			return "context(" + ComplexTypeName + ")";
		}
	}

	/// <summary>
	/// "$db": the path is resolved against the database schema.
	/// </summary>
	public class DbStoreSpecifier
	{
		[Order(1)]
		public string Dollar = "$";

		[Order(2)]
		public string Db = "db";

		public override string ToString()
		{
			return "$db";
		}
	}

	/// <summary>
	/// "$row(Field)" or "$row(../Type/Field)": the path starts at the link held in a field of the
	/// current record, or of its parent record of that type.
	/// </summary>
	public class RowSpecifier
	{
		[Order(1)]
		public string Dollar = "$";

		[Order(2)]
		public string Row = "row";

		[Order(3)]
		public string Open = "(";

		[OneOf(typeof(RowSpecifierParentField), typeof(RowSpecifierField))]
		[Order(4)]
		public object Field;

		[Order(5)]
		public string Close = ")";

		public override string ToString()
		{
			return "$row(" + Field + ")";
		}
	}

	public class RowSpecifierField
	{
		[Order(1)]
		[Literal(true)]
		public string FieldName;

		public override string ToString()
		{
			return FieldName;
		}
	}

	public class RowSpecifierParentField
	{
		[Order(1)]
		public string Up = "..";

		[Order(2)]
		public string Slash = "/";

		[Order(3)]
		[Literal(true)]
		public string CType;

		[Order(4)]
		public string Slash2 = "/";

		[Order(5)]
		[Literal(true)]
		public string FieldName;

		public override string ToString()
		{
			return "../" + CType + "/" + FieldName;
		}
	}

	/// <summary>
	/// "*": the first step names a type rather than a field of the root.
	/// </summary>
	public class SplatSpecifier
	{
		[Order(1)]
		public string Star = "*";

		public override string ToString()
		{
			return "*";
		}
	}

	/// <summary>
	/// "&amp;name" (a variable holding a path) or "#name" (a variable holding a record) at the
	/// start of a path.
	/// </summary>
	public class VarRef
	{
		[OneOf("&", "#")]
		[Order(1)]
		public string VarType;

		[Order(2)]
		[Literal(true)]
		public string VarName;

		public override string ToString()
		{
			return VarType + VarName;
		}
	}

	/// <summary>
	/// "$row/Field" as a filter value: the field of the context row the path is expanded with.
	/// </summary>
	public class CPathRowFieldReference
	{
		[Order(1)]
		public string Dollar = "$";

		[Order(2)]
		public string Row = "row";

		[Order(3)]
		public string Slash = "/";

		[Order(4)]
		[Literal(true)]
		public string Field;

		public override string ToString()
		{
			return "$row/" + Field;
		}
	}
}
