/*
 * Derives theme-like colors by blending the current system colors, and shifts colors' brightness
 * through an HSL round trip. All three HSL components use a 0-240 scale, and RGB uses 0-255. The
 * brightness helpers convert a color to HSL, change or clamp the lightness, and convert back.
 * ColorGroup bundles five blended colors built from the ColorUtil properties. COLORREF helpers
 * pack and unpack RGB into a uint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32; 

namespace calrora
{
	public class Colors
	{
		/// <summary>
		/// Holds five colors that are set once in the constructor and exposed only through
		/// read-only properties.
		/// </summary>
		public class ColorGroup
		{
			private Color bgcolor = Color.White;
			private Color stripecolor = Color.White;
			private Color selectioncolor = Color.White;
			private Color bordercolor = Color.White;
			private Color darkselectioncolor = Color.White;

			public ColorGroup(Color bgcolor, Color stripecolor, 
				Color selectioncolor, Color bordercolor, Color darkselectioncolor)
			{
				this.bgcolor = bgcolor;
				this.stripecolor = stripecolor;
				this.selectioncolor = selectioncolor;
				this.bordercolor = bordercolor;
				this.darkselectioncolor = darkselectioncolor;
			}

			public Color bgColor{get{return bgcolor;}}

			public Color stripeColor{get{return stripecolor;}}

			public Color selectionColor{get{return selectioncolor;}}

			public Color borderColor {get{return bordercolor;}}
	
			public Color darkSelectionColor{get{return darkselectioncolor;}}


			/// <summary>
			/// Each call blends the system colors as they are at that moment. The border is
			/// Highlight forced to full opacity.
			/// </summary>
			public static ColorGroup GetColorGroup()
			{
				ColorGroup group = null;

				Color bg1 = ColorUtil.VSNetBackgroundColor;

				Color select1 = ColorUtil.VSNetSelectionColor;
				Color strip1 = ColorUtil.VSNetStripeColor;
				group = new ColorGroup(bg1,  strip1, select1, Color.FromArgb(255, SystemColors.Highlight), ColorUtil.VSNetPressedColor);

     			return group;
			}
		}

		public class ColorUtil
		{
			private ColorUtil(){}

			public static Color Brightness(Color col, float p)
			{
				float h=0, s=0, l=0;
				RGBToHSL(col.R, col.G, col.B, ref h, ref s, ref l);

				// p is added on the 0-240 scale and the result clamped, so Brightness(c, 240)
				// gives white.
				l += p;

				if(l>240){l=240;}
				if(l<0){l=0;}

				float r=0;
				float g=0;
				float b=0;
				HSLToRGB(h, s, l, ref r, ref g, ref b);

				return Color.FromArgb((int)r, (int)g, (int)b);
			}

			public static Color BrightnessPerc(Color col, float p)
			{
				float h=0, s=0, l=0;
				RGBToHSL(col.R, col.G, col.B, ref h, ref s, ref l);

				// Here p is a multiplier, so 1.2 raises lightness by a fifth before clamping.
				l *= p;

				if(l>240){l=240;}
				if(l<0){l=0;}

				float r=0;
				float g=0;
				float b=0;
				HSLToRGB(h, s, l, ref r, ref g, ref b);

				return Color.FromArgb((int)r, (int)g, (int)b);
			}

			/// <summary>
			/// Convert HSL to RGB, Hue, Saturation and Lightness in the range [0 - 240]
			/// R,G and B values are 0..255
			/// </summary>
			public static void HSLToRGB(float h, float s, float l, ref float r, ref float g, ref float b)
			{
				//convert hue from [0 - 240]to [0 - 360]
				h = (h/ 240) * 360;

				s /= 240;
				l /= 240;

				r /= 255;
				g /= 255;
				b /= 255;

				float p2;

				// p2 and p1 are the high and low channel levels. Each channel is then read from
				// the hue wheel at an offset of +120, 0 or -120 degrees.
				if(l<=0.5){p2 = l * (1 + s);}
				else
					p2 = l + s - l * s; 

				float p1 = 2 * l - p2;

				if(s==0)// if saturation is zero, then result is just the same lightness
					r = g = b = l;
				else
				{
					// For h=0, s=240, l=120: p2=1 and p1=0. Red at hue 120 gives 1, green at hue 0
					// gives 0, and blue at -120 wraps to 240 and gives 0, so the result is
					// (255,0,0).
					r = getRGBValue(p1 ,p2,  h + 120);
					g = getRGBValue(p1 ,p2,  h);
					b = getRGBValue(p1 ,p2,  h - 120);
				}

				r *= 255;
				g *= 255;
				b *= 255;
			}

			/// <summary>
			/// Wraps the hue once into 0-360, then follows a trapezoid: it rises from n1 to n2 over
			/// 0-60, stays at n2 until 180, falls back to n1 by 240, and stays at n1 after that.
			/// </summary>
			private static float getRGBValue(float n1, float n2, float hue)
			{
				if(hue>360){hue-=360;}
				else
					if(hue<0){hue+=360;}

				if(hue<60){return n1 + (n2 - n1) * hue / 60;}
				else
					if(hue<180){return n2;}
				else
					if(hue<240){return n1 + (n2 - n1) * (240 - hue) / 60;}
				else
					return n1;
			}

			/// <summary>
			/// Convert RGB to HSL, output values are in the range [0 - 240] for H,S and L
			/// </summary>
			public static void RGBToHSL(int r, int g, int b, ref float h, ref float s, ref float l)
			{
				//Convert the rgb bytes to floats 0..1
				float fR = (r / 255f);
				float fG = (g / 255f);
				float fB = (b / 255f);

				float cmax = Math.Max(fR, Math.Max(fG, fB));
				float cmin = Math.Min(fR, Math.Min(fG, fB));

				float delta;

				l = (cmax + cmin) / 2;

				if (cmax == cmin) // gray
				{
					s = 0;
					// With zero saturation the hue has no effect. The stored 240 ends up as 160
					// after the final scaling.
					h = 240;// Hue is undefined
				}
				else // color
				{
					delta = cmax-cmin;
					if ( l < 0.5 )
						s = delta / (cmax + cmin);
					else
						s = delta / (2.0f - (cmax + cmin));

					// For pure red (255,0,0): cmax=1 and cmin=0, so l=0.5 and s=1/(2-1)=1, with
					// h=0. This scales to h=0, s=240, l=120.
					if (fR == cmax)
						h = (fG - fB) / delta;
					else if (fG == cmax)
						h = 2 + (fB - fR) / delta;
					else if (fB == cmax)
						h = 4 + (fR - fG) / delta;

					h = h * 60;
					if(h<0)h = h + 360;
				}

				// Rescales from 0-1 lightness and saturation, and 0-360 hue, to the 0-240 scale.
				l = l * 240;
				s = s * 240;
				h = (h / 360) * 240;
			}

			/// <summary>
			/// Each getter recomputes the blend from the current SystemColors instead of caching
			/// it.
			/// </summary>
			public static Color VSNetBackgroundColor
			{
				get{return ColorUtil.CalculateColor(SystemColors.Window , SystemColors.Control, 220);}
			}

			public static Color VSNetSelectionColor
			{
				get{return ColorUtil.CalculateColor(SystemColors.Highlight, SystemColors.Window, 70);}
			}

			public static Color VSNetDarker
			{
				get{return ColorUtil.CalculateColor(SystemColors.ControlDark, Color.Black, 80);}
			}

			public static Color VSNetStripeColor
			{
				get{return ColorUtil.CalculateColor(SystemColors.Control, VSNetBackgroundColor, 195);}
			}

			public static Color VSNetPressedColor
			{
				get{return ColorUtil.CalculateColor(SystemColors.Highlight, VSNetSelectionColor, 70);}
			}

			public static Color VSNetToggleColor
			{
				get{return ColorUtil.CalculateColor(SystemColors.Highlight, SystemColors.Window, 30);}
			}

			public static Color CalculateColor(Color front, Color back, int alpha)
			{
				// solid colors....
				Color frontColor = Color.FromArgb(255, front);
				Color backColor  = Color.FromArgb(255, back);

				float fr = frontColor.R;
				float fg = frontColor.G;
				float fb = frontColor.B;

				float br = backColor.R;
				float bg = backColor.G;
				float bb = backColor.B;

				// Each channel is front*alpha/255 + back*(255-alpha)/255, and the byte cast
				// truncates it. Red blended over white at alpha 70 gives (255,185,185).
				float nr = fr * alpha / 255 + br * ((255 - alpha) / 255f);
				byte nRed = (byte)nr;

				float ng = fg * alpha / 255 + bg * ((255 - alpha) / 255f);
				byte nGreen = (byte)ng;

				float nb = fb * alpha / 255 + bb * ((255 - alpha) / 255f);
				byte nBlue = (byte)nb;

				return Color.FromArgb(255, nRed, nGreen, nBlue);
			}

			public static uint GetCOLORREF(Color color)
			{
				return ColorUtil.RGB(color.R, color.G, color.B);
			}

			public static byte GetRValue(uint color){return (byte)color;}

			/// <summary>
			/// The ushort cast keeps the low 16 bits, so the shift leaves the green byte.
			/// </summary>
			public static byte GetGValue(uint color){return (byte)((ushort)color >> 8);}

			public static byte GetBValue(uint color){return (byte)(color >> 16);}

			public static uint RGB(int r, int g, int b)
			{
				// Packs as 0x00BBGGRR, so RGB(1,2,3) is 0x030201.
				return  (uint)(((byte)r)|(((byte)g)<<8)|(((byte)b)<<16));
			}

			public static Color SetLum(Color col, float p)
			{
				float h=0, s=0, l=0;
				RGBToHSL(col.R, col.G, col.B, ref h, ref s, ref l);

				// Replaces the lightness outright with p, clamped to 0-240.
				l = p;

				if(l>240){l=240;}
				if(l<0){l=0;}

				float r=0;
				float g=0;
				float b=0;
				HSLToRGB(h, s, l, ref r, ref g, ref b);
				return Color.FromArgb((int)r, (int)g, (int)b);
			}

			public static Color SetLumPerc(Color col, float perc)
			{
				float h=0, s=0, l=0;
				RGBToHSL(col.R, col.G, col.B, ref h, ref s, ref l);

				// perc is a percentage of the current lightness, so 50 halves it.
				l *= perc / 100;

				if(l>240){l=240;}
				if(l<0){l=0;}

				float r=0;
				float g=0;
				float b=0;
				HSLToRGB(h, s, l, ref r, ref g, ref b);
				return Color.FromArgb((int)r, (int)g, (int)b);
			}
		}
	}
}
