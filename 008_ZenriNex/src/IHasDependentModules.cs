/*
 * Reports, as a string array, the modules an implementer depends on.
 */
namespace ZenriNex
{
	public interface IHasDependentModules
	{
		string[] DependentModules { get; }
	}
}
