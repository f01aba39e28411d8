using System;

using AppSharp.XAML;
using ZenriNex;
using ComplexType = ZenriNex.Schema.ComplexType;

namespace ObleRen
{
	[Serializable]
	public class SelectedMethodPrepareNode : SelectedMethod, INodePrepareService
	{
		public SelectedMethodPrepareNode()
		{
			Type = SelectedMethod.MethodType.PrepareNode;
		}

		//In the case of a verb or query method, a path can be passed and the result wil be forms data
		//In a case of action, the node will be passed. Just have to check the param list.

		public bool HasWarnings;

		#region INodePrepareService Members

		/// <summary>
		/// Runs the preparer through a temporary action with the path and the existing data, or an
		/// empty info set when there is none.
		/// </summary>
		IDataSourceNode INodePrepareService.GetDefault(ComplexType ctype, string path, IDataSourceNode existingData)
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

			object o = sma.RunMethod(null, path, (existingData != null ? existingData : xp), null, new string[]{ },
				false, out ret);

			// A failed run is raised with the ActionReturn as the inner exception so its warnings
			// travel with it.
			if (!ret.Successful)
				throw new ApplicationException("Unable to run preparer: " + ret.Message, ret);

			// Business objects are converted back to a node through ExportData.
			if (o is ISupportsSaxda)
				return ((ISupportsSaxda) o).ExportData() as IDataSourceNode;
			else
				return (IDataSourceNode) o;
		}

		#endregion
	}
}
