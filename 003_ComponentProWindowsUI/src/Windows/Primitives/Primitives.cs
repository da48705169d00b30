using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ComponentPro.Windows.Paint;

namespace ComponentPro.Windows.Primitives
{
	/// <summary>What a text is measured with.</summary>
	public class TextParams
	{
		/// <summary>
		/// Null text measures as empty; a null font means the element's font.
		/// </summary>
		public string text;
		public Font font;
	}

	/// <summary>The fill of an element: BackColor, or a gradient to BackColor2.</summary>
	public class FillPrimitive : VisualElement
	{
		public Color BackColor2 { get; set; }

		public GradientStyles GradientStyle { get; set; }

		protected override void PaintElement(IGraphics graphics)
		{
			// No DrawFill switch here: an empty BackColor is the only way to draw nothing.
			if (BackColor.IsEmpty)
				return;
			Graphics g = (Graphics)graphics.UnderlayGraphics;
			RectangleF area = new RectangleF(PointF.Empty, Size);
			using (Brush brush = CreateFillBrush(area, BackColor, BackColor2, GradientStyle))
				g.FillRectangle(brush, area);
		}
	}

	/// <summary>
	/// The border of an element, drawn in ForeColor; the left and top sides take their own colours
	/// when they have them. A background shape gives the outline instead of the rectangle.
	/// </summary>
	public class BorderPrimitive : VisualElement
	{
		public static readonly ProProperty LeftColorProperty = new ProProperty("LeftColor", Color.Empty);
		public static readonly ProProperty TopColorProperty = new ProProperty("TopColor", Color.Empty);

		public GraphicsPath BackgroundShape { get; set; }

		protected override void PaintElement(IGraphics graphics)
		{
			Graphics g = (Graphics)graphics.UnderlayGraphics;
			// The element's own value, not the inherited ForeColor, so a border with none set
			// draws nothing instead of the parent's text colour.
			Color color = (Color)GetValue(ForeColorProperty);
			// A shape replaces the four sides and is drawn in one colour.
			if (BackgroundShape != null)
			{
				if (!color.IsEmpty)
				{
					using (Pen pen = new Pen(color))
						g.DrawPath(pen, BackgroundShape);
				}
				return;
			}
			// Lines run along the last row and column: a 100×20 border draws to x 99 and y 19.
			float w = Size.Width - 1, h = Size.Height - 1;
			// Left and top fall back to the border colour when their own is empty.
			DrawSide(g, (Color)GetValue(LeftColorProperty), color, 0, 0, 0, h);
			DrawSide(g, (Color)GetValue(TopColorProperty), color, 0, 0, w, 0);
			DrawSide(g, color, color, w, 0, w, h);
			DrawSide(g, color, color, 0, h, w, h);
		}

		private static void DrawSide(Graphics g, Color color, Color fallback, float x1, float y1, float x2, float y2)
		{
			if (color.IsEmpty)
				color = fallback;
			// Fully transparent colours are skipped as well as empty ones.
			if (color.IsEmpty || color.A == 0)
				return;
			using (Pen pen = new Pen(color))
				g.DrawLine(pen, x1, y1, x2, y2);
		}
	}

	/// <summary>The text (and image before it) an element shows.</summary>
	public class TextPrimitive : VisualElement
	{
		private string text = string.Empty;
		private Image image;

		public TextPrimitive()
		{
			TextAlignment = ContentAlignment.MiddleCenter;
			TextWrap = true;
		}

		public string Text
		{
			get { return text; }
			// Null is stored as empty, so text is never null.
			set { text = value ?? string.Empty; InvalidateMeasure(false); Invalidate(); }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; InvalidateMeasure(false); Invalidate(); }
		}

		public ContentAlignment TextAlignment { get; set; }

		public bool TextWrap { get; set; }

		private StringFormat CreateFormat()
		{
			StringFormat format = new StringFormat();
			if (!TextWrap)
				format.FormatFlags |= StringFormatFlags.NoWrap;
			// Same power-of-two layout: MiddleRight = 64, log2 6, 6%4 = 2 gives Far across, 6/4 =
			// 1 gives Center down.
			int column = (int)Math.Log((int)TextAlignment, 2) % 4;
			int row = (int)Math.Log((int)TextAlignment, 2) / 4;
			format.Alignment = column == 0 ? StringAlignment.Near : column == 1 ? StringAlignment.Center : StringAlignment.Far;
			format.LineAlignment = row == 0 ? StringAlignment.Near : row == 1 ? StringAlignment.Center : StringAlignment.Far;
			return format;
		}

		protected override SizeF MeasureOverride(SizeF availableSize)
		{
			// The image sits beside the text: widths add, height is the taller. Empty text is not
			// measured.
			Size textSize = text.Length == 0 ? Size.Empty : TextRenderer.MeasureText(text, Font);
			Size imageSize = image == null ? Size.Empty : image.Size;
			return new SizeF(textSize.Width + imageSize.Width, Math.Max(textSize.Height, imageSize.Height));
		}

		protected override void PaintElement(IGraphics graphics)
		{
			Graphics g = (Graphics)graphics.UnderlayGraphics;
			Rectangle area = new Rectangle(Point.Empty, Size);
			if (image != null)
			{
				// With no text the image is centred; with text it sits at the left.
				int x = text.Length == 0 ? (area.Width - image.Width) / 2 : 0;
				Point at = new Point(x, (area.Height - image.Height) / 2);
				if (Enabled)
					g.DrawImage(image, at.X, at.Y, image.Width, image.Height);
				else
					ControlPaint.DrawImageDisabled(g, image, at.X, at.Y, Color.Transparent);
				// The text is laid out in the space right of the image.
				area.X += image.Width;
				area.Width -= image.Width;
			}
			if (text.Length > 0)
			{
				using (StringFormat format = CreateFormat())
				using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
					g.DrawString(text, Font, brush, area, format);
			}
		}
	}
}
