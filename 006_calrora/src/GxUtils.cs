/*
 * Drawing helpers shared through the single Instance: theme shades, linear gradient fills that
 * stay aligned when only part of an area is repainted, and rounded-rectangle paths. The file also
 * holds a one-line text prompt dialog, the EnumEntry record, and a combo box and list box that
 * draw EnumEntry items with icons from an ImageLookup. Controls across the program read
 * SmallIconSize from Instance to size rows and to offset text past icons.
 */
namespace calrora {
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

public class GxUtils {
	public bool GxRunningInServer = false;

	const int fudge = 15;
	/// <summary>
	/// Defaults to 16 x 16. Controls use its height as ItemHeight, and its width plus a small gap
	/// as the text offset after an icon.
	/// </summary>
	public Size SmallIconSize = new Size(16, 16);



	/// <summary>
	/// These four shades are recomputed from ThemeBackColor on every read, so they follow any
	/// change to it.
	/// </summary>
	public Color ThemeBackColorLight{get{return Colors.ColorUtil.CalculateColor(Color.White, ThemeBackColor, 100);}}
	public Color ThemeBackColorLightLight{get{return Colors.ColorUtil.CalculateColor(Color.White, ThemeBackColor, 180);}}
	public Color ThemeBackColorDark{get{return Colors.ColorUtil.CalculateColor(Color.Black, ThemeBackColor, 20);}}
	public Color ThemeBackColorDarkDark{get{return Colors.ColorUtil.CalculateColor(Color.Black, ThemeBackColor, 50);}}

	public Color ThemeBackColor = System.Drawing.SystemColors.Control;

	public Color ThemeSelectionBackColor = Colors.ColorUtil.VSNetSelectionColor;

	/// <summary>
	/// Process-wide instance whose public fields are read by every control that uses it, so a
	/// change to it is seen everywhere.
	/// </summary>
	public static readonly GxUtils Instance = new GxUtils();

	Hashtable horizGradients = new Hashtable();
	Hashtable vertGradients = new Hashtable();

	/// <summary>
	/// Returns a new bitmap the same size as the source, with the image clipped to a rounded
	/// rectangle over a transparent background; the caller owns the result.
	/// </summary>
	public Image AddCornersToImage(Control win, Image image, int radius, bool top, bool bottom) {
		Image im = new Bitmap(image.Width, image.Height);
		SolidBrush sb = new SolidBrush(Color.Transparent);
		Graphics gx = Graphics.FromImage(im);
		gx.FillRectangle(sb, 0, 0, image.Width, image.Height);
		gx.SetClip(GetGraphicsPath(0, 0, image.Width, image.Height, 20));
		gx.DrawImageUnscaledAndClipped(image, new Rectangle(0, 0, image.Width, image.Height));
		gx.Dispose();
		sb.Dispose();

		return im;
	}

	/// <summary>
	/// Adds a full-ellipse pie whose box is twice the given size; the flags choose how that box is
	/// shifted, e.g. both false moves it by (-width, -height) so the ellipse is centred on (x, y).
	/// </summary>
	public GraphicsPath GetGraphicsPathForCorner(int x, int y, int width, int height, bool topBottom, bool leftRight) {
		GraphicsPath path = new GraphicsPath();
		path.StartFigure();
		Rectangle rect = new Rectangle(x, y, width * 2, height * 2);

		int XP_FUDGE = 0;
		if (!topBottom && !leftRight) {
			rect.Offset(-width, -height);
			path.AddPie(rect, 0 - XP_FUDGE, 360 + XP_FUDGE);
		} else if (!topBottom & leftRight) {
			rect.Offset(0, -height);
			path.AddPie(rect, 0 - XP_FUDGE, 360 + XP_FUDGE);
		} else if (topBottom && !leftRight) {
			rect.Offset(-width, 0);
			path.AddPie(rect, 0 - XP_FUDGE, 360 + XP_FUDGE);
		} else if (topBottom & leftRight) {
			path.AddPie(rect, 0 - XP_FUDGE, 360 + XP_FUDGE);
		}
		path.CloseFigure();
		return path;
	}

	/// <summary>
	/// The radius is used as the size of each corner arc's bounding square, so the visible curve
	/// has half that radius. E.g. (0, 0, 100, 40, 10) gives a top edge from 10 to 90 and a
	/// top-right arc inside the square from (90, 0) to (100, 10).
	/// </summary>
	public GraphicsPath GetGraphicsPath(int x, int y, int width, int height, int radius) {
		GraphicsPath path = new GraphicsPath();
		path.AddLine(x + radius, y, x + width - radius, y);
		path.AddArc(x + width - radius, y, radius, radius, 270, 90);
		path.AddLine(x + width, y + radius, x + width, y + height - radius);
		path.AddArc(x + width - radius, y + height - radius, radius, radius, 0, 90);
		path.AddLine(x + width - radius, y + height, x + radius, y + height);
		path.AddArc(x, y + height - radius, radius, radius, 90, 90);
		path.AddLine(x, y + height - radius, x, y + radius);
		path.AddArc(x, y, radius, radius, 180, 90);
		path.CloseFigure();
		return path;
	}

	object CreateKey(Color col1, Color col2, int size) {
		return col1.ToString() + ":" + col2.ToString() + ":" + size;
	}
	/// <summary>
	/// Single-colour form: derives the end colour from col1 and black.
	/// </summary>
	public void FillGradientHoriz(System.Drawing.Graphics gx, Color col1, Rectangle area, Rectangle clip) {
		Color col2 = Colors.ColorUtil.CalculateColor(col1, Color.Black, 240);
		FillGradientHoriz(gx, col1, col2, area, clip);
	}
	public void FillGradientHoriz(System.Drawing.Graphics gx, Color col1, Color col2, Rectangle area, Rectangle clip) {
		Rectangle rect = new Rectangle(area.X, area.Y, area.Width + fudge, 1);
		FillGradient(gx, col1, col2, area, clip, horizGradients, true, rect);
	}

	/// <summary>
	/// Derives the start colour from col1 and black and the end colour from col1 and white.
	/// </summary>
	public void FillGradientVert(System.Drawing.Graphics gx, Color col1, Rectangle area, Rectangle clip) {
		Color col2 = Colors.ColorUtil.CalculateColor(col1, Color.White, 200);
		Color col3 = Colors.ColorUtil.CalculateColor(col1, Color.Black, 240);
		FillGradientVert(gx, col3, col2, area, clip);
	}

	public void FillGradientVert(System.Drawing.Graphics gx, Color col1, Color col2, Rectangle area, Rectangle clip) {
		Rectangle rect = new Rectangle(area.X, area.Y, 1, area.Height + fudge);
		FillGradient(gx, col1, col2, area, clip, horizGradients, false, rect);
	}

	private Brush GetGradientBrush(Graphics gx, Color col1, Color col2, Rectangle area, Hashtable lookup, bool horizVert, Rectangle gradRect) {
		return GetGradientBrush(gx, col1, col2, area, lookup, horizVert, gradRect, gradRect);
	}

	/// <summary>
	/// The brush spans the whole area along the gradient and takes its other extent from clip.
	/// horizVert true gives angle 0 (left to right) and false gives 90 (top to bottom). A
	/// zero-width or zero-height area returns null, and the caller disposes any brush returned.
	/// </summary>
	private Brush GetGradientBrush(Graphics gx, Color col1, Color col2, Rectangle area, Hashtable lookup, bool horizVert, Rectangle gradRect, Rectangle clip) {
		if (area.Width == 0 || area.Height == 0) {
			return null;
		}

		if (!horizVert) {
			clip.Y = area.Y;
			clip.Height = area.Height;
		} else {
			clip.X = area.X;
			clip.Width = area.Width;
		}
		// recreate every time - removes hashtable overhead and performance is just as good
		// dont forget to dispose after use!!!!
		return new LinearGradientBrush(clip, col1, col2, horizVert ? 0 : 90);
	}


	/// <summary>
	/// The brush covers the whole area along the gradient, but only the clip's part is filled, so a
	/// partial repaint continues the colours of a full one. E.g. horizontal, area (0, 0, 200, 20),
	/// clip (50, 5, 30, 10): the brush spans x from 0 to 200 and the filled rectangle is (50, 0,
	/// 30, 20).
	/// </summary>
	private void FillGradient(Graphics gx, Color col1, Color col2, Rectangle area, Rectangle clip, Hashtable lookup, bool horizVert, Rectangle gradRect) {
		Brush b = GetGradientBrush(gx, col1, col2, area, lookup, horizVert, gradRect, clip);
		if (b == null) return;

		if (horizVert) {
			clip.Y = area.Y;
			clip.Height = area.Height;
		} else {
			clip.X = area.X;
			clip.Width = area.Width;
		}

		gx.FillRectangle(b, clip);
		b.Dispose();
	}

	/// <summary>
	/// Fills a rounded rectangle, inset by one pixel on each side, with a gradient and then
	/// outlines it with the pen.
	/// </summary>
	public void RoundGradientHighlight(System.Drawing.Graphics gx, Pen p, Color col1, Color col2, Rectangle rect, int radius, bool horizVert) {
		rect.Inflate(-1, -1);
		Hashtable lookup = horizVert ? horizGradients : vertGradients;

		// Passed on as the clip, this zero-origin rectangle gives the brush its extent across the
		// gradient; rect supplies the extent along it.
		Rectangle grad = new Rectangle(0, 0, rect.Width, rect.Height);
		Brush b = GetGradientBrush(gx, col1, col2, rect, lookup, horizVert, grad);
		GraphicsPath path = GetGraphicsPath(rect.X, rect.Y, rect.Width, rect.Height, radius);

		gx.FillPath(b, path);
		b.Dispose();

		// Shrinking by one pixel keeps the outline's right and bottom edges on the filled pixels.
		rect.Height -= 1;
		rect.Width -= 1;
		DrawRoundRect(gx, p, rect, radius);
	}

	/// <summary>
	/// This helper and the three after it each build a temporary path, draw or fill it, and dispose
	/// it; the caller keeps ownership of the pen or brush.
	/// </summary>
	public void DrawRoundRect(Graphics g, Pen p, Rectangle rect, int radius) {
		GraphicsPath path = GetGraphicsPath(rect.X, rect.Y, rect.Width, rect.Height, radius);
		g.DrawPath(p, path);
		path.Dispose();
	}

	public void FillRoundRect(Graphics g, Brush b, Rectangle rect, int radius) {
		GraphicsPath path = GetGraphicsPath(rect.X, rect.Y, rect.Width, rect.Height, radius);
		g.FillPath(b, path);
		path.Dispose();
	}

	public void DrawRoundRect(Graphics g, Pen p, int x, int y, int width, int height, int radius) {
		GraphicsPath path = GetGraphicsPath(x, y, width, height, radius);
		g.DrawPath(p, path);
		path.Dispose();
	}
	public void FillRoundRect(Graphics g, Brush b, int x, int y, int width, int height, int radius) {
		GraphicsPath path = GetGraphicsPath(x, y, width, height, radius);
		g.FillPath(b, path);
		path.Dispose();
	}
	/// <summary>
	/// Modal one-line text prompt: call Init, show it as a dialog, then read Result.
	/// </summary>
	public class GenericInput : System.Windows.Forms.Form {
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.TextBox txtEntry;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Both OK and Cancel copy the text box into this, so read it together with DialogResult.
		/// </summary>
		public String Result = "";

		public GenericInput() {

			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) 
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.lblPrompt = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.txtEntry = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Location = new System.Drawing.Point(12, 7);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(41, 13);
			this.lblPrompt.TabIndex = 1;
			this.lblPrompt.Text = "Prompt";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = FlatStyle.System;			
			this.cmdCancel.Location = new System.Drawing.Point(280, 59);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(78, 28);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = FlatStyle.System;			
			this.cmdOK.Location = new System.Drawing.Point(186, 59);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(78, 28);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// txtEntry
			// 
			this.txtEntry.Location = new System.Drawing.Point(14, 25);
			this.txtEntry.Name = "txtEntry";
			this.txtEntry.Size = new System.Drawing.Size(345, 20);
			this.txtEntry.TabIndex = 0;
			this.txtEntry.Text = "";
			// 
			// GenericInput
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(373, 98);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.txtEntry,
																		   this.cmdOK,
																		   this.cmdCancel,
																		   this.lblPrompt});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GenericInput";
			this.Text = "GenericInput";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Sets the window title, the prompt label and the starting text; call this before showing
		/// the form.
		/// </summary>
		public void Init(string title, string prompt, string def) {
			lblPrompt.Text = prompt;
			txtEntry.Text = def;
			Text = title;
		}

		private void cmdOK_Click(object sender, System.EventArgs e) {
			Result = txtEntry.Text;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e) {
			Result = txtEntry.Text;
			this.DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
/// <summary>
/// Display record for EnumCombo and EnumListBox: a caption plus an image name that ImageLookup
/// splits into group and item. The constructor does not set ID.
/// </summary>
public class EnumEntry {
	public string ID;
	public string Caption = "";
	public string ImageGroup = "";
	public string ImageItem = "";
	public EnumEntry(string caption, string image) {
		Caption = caption;
		ImageGroup = ImageLookup.GetGroup(image);
		ImageItem = ImageLookup.GetItem(image);
	}
}

/// <summary>
/// Combo box that draws EnumEntry items with their icons. Call Init with a lookup and items before
/// anything is drawn, because drawing reads from the lookup.
/// </summary>
public class EnumCombo : System.Windows.Forms.ComboBox {
	ImageLookup PicLookup;
	EnumEntry[] EnumItems;
	public void Init() {
		DrawMode = DrawMode.OwnerDrawFixed;
	}
	public void Init(ImageLookup lookup, EnumEntry[] items) {
		EnumItems = items;
		ItemHeight = GxUtils.Instance.SmallIconSize.Height;
		DrawMode = DrawMode.OwnerDrawFixed;
		PicLookup = lookup;
		// Entries are added in array order after any existing items.
		foreach (EnumEntry en in items) {
			Items.Add(en);
		}
	}

	protected override void OnDrawItem(DrawItemEventArgs e) {
		e.DrawBackground();
		e.DrawFocusRectangle();
		if (e.Index == -1) return;
		EnumEntry ee = (EnumEntry)Items[e.Index];
		ImageReference iref = PicLookup.FindImage(ee.ImageGroup, ee.ImageItem, false);

		bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
		Rectangle rect = e.Bounds;

		if (iref != null) {
			iref.ImageList.Draw(e.Graphics, rect.Left, rect.Top, ItemHeight, ItemHeight, iref.ImageIndex);
			// Text moves right only when an icon was found, so captions without images start at
			// the left edge.
			rect.Offset(GxUtils.Instance.SmallIconSize.Width + 2, 0);
		}
		e.Graphics.DrawString(ee.Caption, Font, isSelected ? SystemBrushes.HighlightText : SystemBrushes.WindowText, rect);
	}
}

/// <summary>
/// List box version of EnumCombo. It can also draw a checkbox image in place of the selection
/// highlight, in the same way as CheckedListBox.
/// </summary>
public class EnumListBox : System.Windows.Forms.ListBox {
	ImageLookup PicLookup;
	EnumEntry[] EnumItems;
	bool ShowChecked;
	public void Init() {
		DrawMode = DrawMode.OwnerDrawFixed;
	}
	public void Init(ImageLookup lookup, EnumEntry[] items, bool showChecked) {
		ShowChecked = showChecked;
		EnumItems = items;
		ItemHeight = GxUtils.Instance.SmallIconSize.Height;
		DrawMode = DrawMode.OwnerDrawFixed;
		PicLookup = lookup;
		foreach (EnumEntry en in items) {
			Items.Add(en);
		}
	}

	protected override void OnDrawItem(DrawItemEventArgs e) {
		if (!ShowChecked) {
			e.DrawBackground();
		} else {
			// draw full width background if we are showing checkboxes
			e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
		}
		e.DrawFocusRectangle();
		if (e.Index == -1) return;
		EnumEntry ee = (EnumEntry)Items[e.Index];
		ImageReference iref = PicLookup.FindImage(ee.ImageGroup, ee.ImageItem, false);

		bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
		Rectangle rect = e.Bounds;

		// With default sizes the checkbox and the item icon each move the text 18 pixels, so when
		// both are shown the caption starts 36 pixels in.
		if (ShowChecked) {
			ImageReference checkBox = PicLookup.FindImage("Grid", isSelected ? "Checked" : "UnChecked", false);
			checkBox.ImageList.Draw(e.Graphics, rect.Left, rect.Top, ItemHeight, ItemHeight, checkBox.ImageIndex);
			rect.Offset(GxUtils.Instance.SmallIconSize.Width + 2, 0);
		}

		if (iref != null) {
			iref.ImageList.Draw(e.Graphics, rect.Left, rect.Top, ItemHeight, ItemHeight, iref.ImageIndex);
			rect.Offset(GxUtils.Instance.SmallIconSize.Width + 2, 0);
		}

		Font fnt = e.Font;
		if (isSelected && ShowChecked) {
			fnt = new Font(fnt.FontFamily, fnt.Size, FontStyle.Bold);
		}

		Brush br = (isSelected && !ShowChecked) ? SystemBrushes.HighlightText : SystemBrushes.WindowText;
		if (!this.Enabled) br = SystemBrushes.Control;

		e.Graphics.DrawString(ee.Caption, fnt, br, rect);
		if (isSelected && ShowChecked) {
			fnt.Dispose();
		}
	}
}
}
