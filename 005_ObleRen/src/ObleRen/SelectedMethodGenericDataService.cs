/*
 * Serves data by running the selected method through a temporary SelectedMethodAction configured
 * from this entry, with the caller's node as input.
 */
using System;

using AppSharp.XAML;

using ZenriNex;

namespace ObleRen
{
	[Serializable]
	public class SelectedMethodGenericDataService : SelectedMethod, IGenericDataService
	{
		public SelectedMethodGenericDataService()
		{
			Type = SelectedMethod.MethodType.GenericDataService;
		}

		
		public bool HasWarnings;

		#region IGenericDataService Members

		public IDataSource GetData(IDataSourceNode input)
		{

			// The copy takes this entry's identity, owner, Type and warning setting, with
			// HasNodeAsParam off.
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

			object output = sma.RunMethod(null, null, input, null, new string[]{ },
				false, out ret);


			// An unsuccessful run throws with the ActionReturn as inner exception. Otherwise, an
			// ISupportsSaxda result is returned through ExportData and any other result is cast to
			// IDataSource.
			if (!ret.Successful)
				throw new ApplicationException("Unable to run: " + ret.Message, ret);

			if (output is ISupportsSaxda)
				return ((ISupportsSaxda) output).ExportData();
			else
				return (IDataSource) output;
		}

		#endregion
	}


}
