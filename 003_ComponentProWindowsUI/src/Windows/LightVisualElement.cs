using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ComponentPro.Windows.Paint;
using ComponentPro.Windows.Primitives;

namespace ComponentPro.Windows
{
	/// <summary>How a fill goes from BackColor to BackColor2.</summary>
	public enum GradientStyles
	{
		/// <summary>No gradient: BackColor alone.</summary>
		None,
		/// <summary>
		/// One colour, BackColor; CreateFillBrush gives it the same solid brush as None.
		/// </summary>
		Solid,
		/// <summary>From BackColor on the left to BackColor2 on the right.</summary>
		LightHorizontal
	}

	/// <summary>
	/// How LightVisualElement outlines itself when DrawBorder is set.
	/// </summary>
	public enum BorderBoxStyle
	{
		/// <summary>One line of BorderColor all round.</summary>
		SingleBorder,
		/// <summary>Each side with its own width and colour.</summary>
		FourBorders
	}

	/// <summary>An element with colours and a font; children without their own take the parent's.</summary>
	public class VisualElement : ProElement
	{
		/// <summary>
		/// Color.Empty means "not set": an empty BackColor paints no fill, and an empty ForeColor
		/// falls back to the parent.
		/// </summary>
		public static readonly ProProperty BackColorProperty = new ProProperty("BackColor", Color.Empty);
		public static readonly ProProperty ForeColorProperty = new ProProperty("ForeColor", Color.Empty);

		private Font font;

		public Color BackColor
		{
			get { return (Color)GetValue(BackColorProperty); }
			set { SetValue(BackColorProperty, value); }
		}

		public Color ForeColor
		{
			get
			{
				// An empty ForeColor is looked up the parent chain, ending at
				// Control.DefaultForeColor when there is no VisualElement parent.
				Color color = (Color)GetValue(ForeColorProperty);
				if (color.IsEmpty)
				{
					VisualElement parent = Parent as VisualElement;
					return parent != null ? parent.ForeColor : Control.DefaultForeColor;
				}
				return color;
			}
			set { SetValue(ForeColorProperty, value); }
		}

		public Font Font
		{
			get
			{
				// A null font inherits the same way, so setting null returns the element to its
				// parent's font.
				if (font == null)
				{
					VisualElement parent = Parent as VisualElement;
					return parent != null ? parent.Font : Control.DefaultFont;
				}
				return font;
			}
			// The font changes text size, so the measure is invalidated as well as the paint.
			set { font = value; InvalidateMeasure(false); Invalidate(); }
		}

		internal static Brush CreateFillBrush(RectangleF area, Color color, Color color2, GradientStyles style)
		{
			// LinearGradientBrush cannot be built over a rectangle with no width or height, so an
			// empty area gets a solid brush of the first colour.
			if (style == GradientStyles.LightHorizontal && area.Width > 0 && area.Height > 0)
				return new LinearGradientBrush(area, color, color2, LinearGradientMode.Horizontal);
			return new SolidBrush(color);
		}
	}

	/// <summary>
	/// An element that paints its own fill, border and content (no primitives under it).
	/// </summary>
	public class LightVisualElement : VisualElement
	{
		public static readonly ProProperty BorderColorProperty = new ProProperty("BorderColor", Color.Empty);
		public static readonly ProProperty BorderLeftColorProperty = new ProProperty("BorderLeftColor", Color.Empty);
		public static readonly ProProperty BorderTopColorProperty = new ProProperty("BorderTopColor", Color.Empty);

		public LightVisualElement()
		{
			// Every side starts 1 pixel wide; the widths are used only with FourBorders.
			BorderTopWidth = BorderRightWidth = BorderBottomWidth = BorderLeftWidth = 1f;
		}

		public bool DrawFill { get; set; }

		public bool DrawBorder { get; set; }

		public GradientStyles GradientStyle { get; set; }

		public Color BackColor2 { get; set; }

		public GradientStyles BorderGradientStyle { get; set; }

		public BorderBoxStyle BorderBoxStyle { get; set; }

		public Color BorderColor
		{
			get { return (Color)GetValue(BorderColorProperty); }
			set { SetValue(BorderColorProperty, value); }
		}

		public float BorderTopWidth { get; set; }

		public float BorderRightWidth { get; set; }

		public float BorderBottomWidth { get; set; }

		public float BorderLeftWidth { get; set; }

		protected override void PaintElement(IGraphics graphics)
		{
			// Fill and border are drawn in the element's own coordinates, so the area starts at
			// 0,0.
			Graphics g = (Graphics)graphics.UnderlayGraphics;
			RectangleF area = new RectangleF(PointF.Empty, Size);
			// DrawFill alone is not enough: an empty BackColor skips the fill.
			if (DrawFill && !BackColor.IsEmpty)
			{
				using (Brush brush = CreateFillBrush(area, BackColor, BackColor2, GradientStyle))
					g.FillRectangle(brush, area);
			}
			if (DrawBorder)
				PaintBorder(g, area);
			// Content goes last, over fill and border.
			PaintContent(graphics);
		}

		private void PaintBorder(Graphics g, RectangleF area)
		{
			if (BorderBoxStyle == BorderBoxStyle.SingleBorder)
			{
				if (!BorderColor.IsEmpty)
				{
					// A 1-pixel pen draws on the pixel row, so width-1 and height-1 keep the right
					// and bottom lines inside: 100×20 draws from 0,0 to 99,19.
					using (Pen pen = new Pen(BorderColor))
						g.DrawRectangle(pen, 0, 0, area.Width - 1, area.Height - 1);
				}
				return;
			}
			// Left and top take their own colours; right and bottom always use BorderColor. Sides
			// are filled in this order, so later sides cover the corners of earlier ones.
			PaintSide(g, (Color)GetValue(BorderLeftColorProperty), new RectangleF(0, 0, BorderLeftWidth, area.Height));
			PaintSide(g, (Color)GetValue(BorderTopColorProperty), new RectangleF(0, 0, area.Width, BorderTopWidth));
			PaintSide(g, BorderColor, new RectangleF(area.Width - BorderRightWidth, 0, BorderRightWidth, area.Height));
			PaintSide(g, BorderColor, new RectangleF(0, area.Height - BorderBottomWidth, area.Width, BorderBottomWidth));
		}

		private static void PaintSide(Graphics g, Color color, RectangleF side)
		{
			// An empty colour, or a width of zero or less, skips the side; setting a width to 0
			// hides that side.
			if (color.IsEmpty || side.Width <= 0 || side.Height <= 0)
				return;
			using (Brush brush = new SolidBrush(color))
				g.FillRectangle(brush, side);
		}

		/// <summary>Paints what the element shows over its fill and border.</summary>
		protected virtual void PaintContent(IGraphics graphics)
		{
		}

		/// <summary>
		/// Only the font is filled in; the caller sets the text.
		/// </summary>
		public TextParams CreateTextParams()
		{
			TextParams textParams = new TextParams();
			textParams.font = Font;
			return textParams;
		}

		public SizeF GetTextSize(TextParams textParams)
		{
			// A null text measures as empty, a null font as this element's font.
			return TextRenderer.MeasureText(textParams.text ?? string.Empty, textParams.font ?? Font);
		}
	}
}
