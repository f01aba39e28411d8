using System;

using AppSharp.XAML;

using ZenriNex;
using ComplexType = ZenriNex.Schema.ComplexType;

namespace ObleRen
{
	[Serializable]
	public class SelectedMethodFieldLayoutService : SelectedMethod, IFieldLayoutService
	{
		public SelectedMethodFieldLayoutService()
		{
			Type = SelectedMethod.MethodType.FieldLayoutService;
		}
		
		//In the case of a verb or query method, a path can be passed and the result wil be forms data
		//In a case of action, the node will be passed. Just have to check the param list.

		public bool HasWarnings;

		#region IFieldLayoutService Members

		/// <summary>
		/// Runs the method through a temporary action that takes the path instead of a node; the
		/// result must be a SelectedColumn array.
		/// </summary>
		SelectedColumn[] IFieldLayoutService.GetFieldLayout(ComplexType ctype, string path)
		{
			SelectedMethodAction sma = new SelectedMethodAction();
			XmlInfoSet xp = new XmlInfoSet();
			sma.HasPathParam = true;
			sma.HasNodeAsParam = false;
			sma.MethodName = MethodName;
			sma.Namespace = Namespace;
			sma.Owner = Owner;
			sma.SupportsWarnings = HasWarnings;
			sma.Type = this.Type;
			sma.TypeName = TypeName;
			ActionReturn ret = null;

			// An empty info set stands as input; warnings are not checked, so a failed run gives a
			// null result.
			object o = sma.RunMethod(null, path, xp, null, new string[]{ },
				false, out ret);

			return (SelectedColumn[]) o;
		}

		#endregion
	}
}
