using System.Drawing;

namespace ZenriNex
{
	/// <summary>
	/// Summary description for IAppDescription.
	/// </summary>
	public interface IAppDescription
	{
		/// <summary>
		/// Branding and startup settings describing the hosting application.
		/// </summary>
		string ShortName				{ get; }
		string Title					{ get; }
		string Version					{ get; }
		string Company					{ get; }
		string LargeIcon				{ get; }
		string SmallIcon				{ get; }
		bool Beta						{ get; }
		string Copyright				{ get; }
		string Description				{ get; }
		Color ThemeColor1				{ get; }
		Color ThemeColor2				{ get; }
		Color ThemeColor3				{ get; }
		Color ThemeTextColor			{ get; }
		/// <summary>
		/// Whether the last opened file is reloaded at startup.
		/// </summary>
		bool AutoLoadLastFile			{ get; }
	
		string ThemeEffect				{ get; }
	
		string DefaultDatabase			{ get; }
	}
}
