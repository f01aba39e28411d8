/*
 * Calculation over a sequence in a context path, with declared input and output schemas and an
 * async flag.
 */
namespace ZenriNex
{
	public interface ICalcQuerySource
	{
		IDataSourceSequence Calculate(string contextPath, IDataSourceSequence seq, string[] warnings, out ActionReturn actReturn);
		Schema.ComplexType InputSchema { get;}
		Schema.ComplexType OutputSchema { get;}
		bool RunAsync { get;}
	}
}
