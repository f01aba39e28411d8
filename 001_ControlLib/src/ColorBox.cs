/*
 * A button that draws the chosen colour as a filled swatch with a drop-down style arrow and serves
 * as an edit control whose value is a colour string. Clicking opens a ColorPaletteDialog just
 * below the button. On OK the colour is stored, the control is marked dirty and the host is told.
 * Values pass through Compiler.Coerce, from whatever the host supplies to Color on the way in and
 * from Color to string on the way out. Mouse enter, leave and up only invalidate, so ButtonPaint
 * redraws the swatch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AppSharp.XAML;
using calrora;
using ZenriNex;
using static ZenriNex.Schema;

namespace ControlLib
{

	[Serializable]	
	public class ColorBox : System.Windows.Forms.Button, ZenriNex.IEditControl, calrora.IControlWithValue
	{
		
		private Color centerColor;

		private IEditControlHost Host;
		private bool pvDirty;

		string ID;

		public ColorBox()
		{
			MouseEnter += new System.EventHandler(OnMouseEnter);
			MouseLeave += new System.EventHandler(OnMouseLeave);
			MouseUp += new System.Windows.Forms.MouseEventHandler(OnMouseUp);
			Paint += new System.Windows.Forms.PaintEventHandler(ButtonPaint);
			Click += new System.EventHandler(ColorButton_Click);
		}

		/// <summary>
		/// Null, or a value whose text is empty, resets the swatch to SystemColors.Control.
		/// Anything else is coerced to Color, and any exception from that reaches the caller.
		/// Invalidate then repaints with the new colour.
		/// </summary>
		public void SetValue(object val)
		{
			if (val == null || val.ToString() == "")
				centerColor = SystemColors.Control;
			else
			{
				try
				{
					centerColor = (Color)Compiler.Coerce(val, typeof(Color));
				}
				catch(Exception)
				{
					//relanzo excepcion
					throw;
				}
			}
			Invalidate();
		}

		private void ColorButton_Click(object sender, System.EventArgs e)
		{
			ColorBox sBox=this;

			// Converts the button's location from parent to screen coordinates and moves down by
			// its height, so the dialog opens under the button. For example, a button at (10, 20)
			// in its parent with height 24 gives the parent's screen origin plus (10, 44).
			Point pnt=this.Parent.PointToScreen(sBox.Location);
			Point pnt1=new Point(pnt.X,pnt.Y+sBox.Height);

			ColorPaletteDialog dlg = new ColorPaletteDialog();
			dlg.Location=pnt1;
			dlg.ShowDialog(this);
			// On cancel, the colour and Dirty are left as they were. The dialog is disposed in
			// both cases.
			if (dlg.DialogResult==DialogResult.OK)
			{
				sBox.CenterColor=dlg.Color;
				pvDirty=true;
				if (Host!=null)
					Host.DirtyChanged(ID, true);
			}
			Invalidate();
			dlg.Dispose();
		}

		[PropertyNonSerializedAttribute]
		public bool Dirty
		{
			get
			{
				return pvDirty;
			}
			set
			{
				pvDirty=value;
			}
		}

		public object GetValue()
		{
			return Compiler.Coerce(centerColor, typeof(string));
		}
		
		[PropertyNonSerializedAttribute]
		public Color CenterColor
		{
			get
			{
				return centerColor;
			}
			// Setting this does not invalidate, so callers such as the click handler repaint
			// afterwards.
			set
			{
				centerColor = value;
			}
		}

		private void OnMouseEnter(object sender, System.EventArgs e)
		{
			Invalidate();
		}

		private void OnMouseLeave(object sender, System.EventArgs e)
		{
			Invalidate();
		}

		private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Invalidate();
		}

		private void ButtonPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

			Graphics g = e.Graphics;

			Rectangle rect = ClientRectangle;

			int borderMargin = 4;
			int CombolikeButtonWidth=15;

			// The swatch is inset 4 pixels at the top and left and leaves 15 pixels for the arrow
			// on the right. In a 100 by 24 client area it sits at (4, 4) and is 80 wide and 15
			// high.
			Rectangle rect2 = new Rectangle(rect.Left + borderMargin, rect.Top + borderMargin, rect.Width - borderMargin - CombolikeButtonWidth -1 , rect.Height - borderMargin *2 -1);
			
			SolidBrush brush = new SolidBrush(centerColor);
			g.FillRectangle(brush, rect2);

			Pen pen = new Pen(Color.Black);
			g.DrawRectangle(pen, rect2);

			
			// A mano si no se le puede asignar la imagen de la columna Sort Order en desarollo
			Point p1 = new Point(rect.Width-9, rect.Height/2-1);
			Point p2 = new Point(rect.Width-5, rect.Height/2-1);
			g.DrawLine(pen ,p1, p2);

			p1 = new Point(rect.Width-8, rect.Height/2);
			p2 = new Point(rect.Width-6, rect.Height/2);
			g.DrawLine(pen , p1, p2);

			p1 = new Point(rect.Width-7, rect.Height/2);
			p2 = new Point(rect.Width-7, rect.Height/2+1);
			g.DrawLine(pen  , p1, p2);


			// Separador visual a la izquierda de la flecha tipo combo 
			pen = new Pen(SystemColors.ControlDark);

			p1 = new Point(rect.Width-12, 4);
			p2 = new Point(rect.Width-12, rect.Height-5);
			g.DrawLine(pen , p1, p2);


		}
		#region IEditControl Members

		public Type DataType
		{
			get
			{
				return typeof(string);
			}
		}

		void IEditControl.Init(string fieldID, ElementField field, ImageLookup picLookup, IEditControlHost host)
		{
			this.Host=host;
			this.ID = fieldID;
		}

		#endregion

		#region IEditControl Members

		public string Path
		{
			set
			{
			}
		}

		public System.Data.DataRow ParentContextRow
		{
			set
			{
			}
		}

		#endregion

		#region IControlWithValue Members

		public object Value
		{
			get
			{
				return GetValue();
			}
			set
			{
				SetValue(value);
			}
		}

		public bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		#endregion

		public bool DisplayCaption
		{
			get
			{
				return true;
			}
		}
	}
}
