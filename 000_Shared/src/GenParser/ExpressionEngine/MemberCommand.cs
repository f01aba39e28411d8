using System.Collections;
using System.ComponentModel;
using System.Data;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// Reads members of the value on the stack, one name after the other: a dictionary entry, a
	/// data row's column or a property.
	/// </summary>
	internal class MemberCommand : QueryCodeInstructionBase
	{
		string[] names;

		public MemberCommand(string[] names)
		{
			this.names = names;
		}

		public override void Execute(Stack stack, OperatingContext context)
		{
			object val = stack.Pop();
			foreach (string name in names)
			{
				if (val == null)
					break;
				if (val is IDictionary)
					val = ((IDictionary)val)[name];
				else if (val is DataRow)
					val = ((DataRow)val)[name];
				else
				{
					PropertyDescriptor pd = TypeDescriptor.GetProperties(val).Find(name, true);
					if (pd == null)
						throw new ExpressionRuntimeException("'" + name + "' is not a member of " + val.GetType().Name);
					val = pd.GetValue(val);
				}
			}
			stack.Push(val);
		}

		public override int ParamCount
		{
			get { return 1; }
		}
	}
}
