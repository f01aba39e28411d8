/*
 * Declares the keys for reading settings from a look, with short aliases for some of them, and an
 * interface through which renderers receive images and a font.
 */
using System.Windows.Forms;
using System.Drawing;


namespace calrora.Grid.Cells
{
	public enum eBasicLookSettings
	{
		blsBackBrush, blsTextBrush, blsFont, blsFlashing, blsVisible, blsMinWidth, blsMaxWidth,
		blsText, blsValue, blsIcon,
		BGBrush = blsBackBrush, FGBrush = blsTextBrush, Font = blsFont, PrimType = blsText, Value = blsValue
	};
  


	public interface IGraphicsInit
	{
		void InitializeGraphics(ImageLookup images, Font font);
	}
  
}
