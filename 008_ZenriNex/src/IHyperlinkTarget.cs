/*
 * Highlights or opens a path, each call returning a bool result.
 */
namespace ZenriNex
{
	public interface IHyperlinkTarget
	{
		bool HighlightPath(string path);
		bool OpenPath(string path);
	}
}
