/*
 * Contract for an object that exposes a settable integer BlockEndLine.
 */
namespace ObleRen.BizScript
{
	public interface ICanSkip
	{
		int BlockEndLine
		{
			get;
			set;
		}
	}
}
