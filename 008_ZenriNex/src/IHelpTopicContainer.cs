/*
 * Exposes a main help topic, a topic array and a focus topic string.
 */
namespace ZenriNex
{
	public interface IHelpTopicContainer
	{
		string FocusTopic { get; }
		HelpTopicItem MainTopic { get; }
		HelpTopicItem[] Topics { get; }
	}
}
