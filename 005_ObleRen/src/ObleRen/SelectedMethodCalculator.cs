/*
 * Extends the action binding with an output schema so the method can serve as a calculated query
 * source. Calculate hands the call to Owner.ExecuteCalculation. The schema properties resolve
 * input and output complex types by URI, with Owner.ForceSchemaUri overriding both.
 */
using System;

using AppSharp.XAML;
using ZenriNex;
using ComplexType = ZenriNex.Schema.ComplexType;

namespace ObleRen
{
	[Serializable]
	public class SelectedMethodCalculator : SelectedMethodAction, ICalcQuerySource
	{
		public SelectedMethodCalculator()
		{
			Type = SelectedMethod.MethodType.Calculator;
		}

		public string OutputSchemaUri;
		public string OutputSchemaComplexType;

		#region ICalcQuerySource Members

		IDataSourceSequence ICalcQuerySource.Calculate(string contextPath, IDataSourceSequence seq, string[] warnings, out ActionReturn actReturn)
		{
			return Owner.ExecuteCalculation(this, contextPath, seq,  warnings, out actReturn);
		}

		ComplexType ICalcQuerySource.InputSchema
		{
			get
			{
				string u = InputSchemaUri;

				if (Owner.ForceSchemaUri != null)
					u = Owner.ForceSchemaUri;

				// Unlike ContextPathType in the base class, a missing schema here throws instead
				// of returning null.
				Schema s = Owner.host.FindSchema(u);
				if (s == null)
					throw new ApplicationException("Schema not found");
				return s.FindElement(InputSchemaComplexType);
			}
		}

		ComplexType ICalcQuerySource.OutputSchema
		{
			get
			{
				string u = OutputSchemaUri;

				if (Owner.ForceSchemaUri != null)
					u = Owner.ForceSchemaUri;

				Schema s = Owner.host.FindSchema(u);
				if (s == null)
					throw new ApplicationException("Schema not found");
				return s.FindElement(OutputSchemaComplexType);
			}
		}

		bool ICalcQuerySource.RunAsync
		{
			get
			{
				// Calculations are always reported as synchronous.
				return false;
			}
		}


		#endregion
	}
}
