namespace AppSharp.TextProcessing
{
	/// <summary>A TextMerger for HTML templates.</summary>
	public class HtmlTemplates : TextMerger
	{
	}
}
