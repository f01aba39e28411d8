/*
 * Base cell renderer whose virtual members do nothing or return neutral values: no drawing, zero
 * natural size, no settings, the default cursor, MouseDown false and MouseUp null. The
 * printer-aware Draw forwards to the plain Draw, so a subclass can override just one of them; one
 * that overrides both must keep them from calling each other in a loop.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AppSharp.XAML;

namespace calrora.Grid.Cells
{

	[Serializable]
	public class BasicRenderer
	{
		public enum eType { trText, trImage }
		/// <summary>
		/// Not serialized, so after binary deserialization it holds trText, the enum's zero value.
		/// </summary>
		[NonSerialized]
		public eType Type = eType.trText;
		public bool SupportsInteraction;
		public bool ActionOnMouseDown;

		public virtual void Draw(Graphics gx, BasicLook look, Rectangle location) {}
		public virtual void Draw(Graphics gx, BasicLook look, Rectangle location, bool forPrinter) { Draw(gx, look, location); }

		public virtual Size GetNaturalSize(Graphics gx, BasicLook look, Size gridSize) { return new Size(0, 0); }
		public virtual object UserSettings { get { return null; } set {} }

		public virtual Cursor CursorOver(BasicLook look, int x, int y, int width, int height) { return Cursors.Default;}
		public virtual bool MouseDown(BasicLook look, int x, int y, int width, int height) { return false; }
		public virtual void MouseMove(BasicLook look, int x, int y, int width, int height) { }
		public virtual object MouseUp(BasicLook look, int x, int y, int width, int height) { return null; }
	}
}
