using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ComponentPro.Windows.Paint
{
	/// <summary>
	/// What an element paints with: a System.Drawing surface in the element's own coordinates.
	/// </summary>
	public interface IGraphics
	{
		/// <summary>The System.Drawing.Graphics underneath.</summary>
		object UnderlayGraphics { get; }

		/// <summary>
		/// Returns a token for RestoreState; ProGraphics returns a GraphicsState.
		/// </summary>
		object SaveState();

		/// <summary>
		/// Takes only a token from SaveState on the same object.
		/// </summary>
		void RestoreState(object state);

		void ScaleTransform(SizeF scale);

		void TranslateTransform(float offsetX, float offsetY);

		void DrawBitmap(Image image, int x, int y);

		void DrawLine(Color color, int x1, int y1, int x2, int y2);

		void DrawRectangle(RectangleF rectangle, Color color, PenAlignment penAlignment, float penWidth);

		void FillRectangle(Rectangle rectangle, Color color);

		void FillRectangle(RectangleF rectangle, Color color);

		void DrawString(string text, RectangleF rectangle, Font font, Color color, ContentAlignment alignment, StringFormat format, Orientation orientation, bool flipText);
	}

	/// <summary>IGraphics over a System.Drawing.Graphics.</summary>
	public class ProGraphics : IGraphics
	{
		private readonly Graphics graphics;

		public ProGraphics(Graphics graphics)
		{
			this.graphics = graphics;
		}

		public object UnderlayGraphics
		{
			get { return graphics; }
		}

		public object SaveState()
		{
			return graphics.Save();
		}

		public void RestoreState(object state)
		{
			// Anything but a GraphicsState throws InvalidCastException.
			graphics.Restore((GraphicsState)state);
		}

		public void ScaleTransform(SizeF scale)
		{
			graphics.ScaleTransform(scale.Width, scale.Height);
		}

		public void TranslateTransform(float offsetX, float offsetY)
		{
			graphics.TranslateTransform(offsetX, offsetY);
		}

		public void DrawBitmap(Image image, int x, int y)
		{
			// Width and height are given so the image keeps its pixel size whatever its
			// resolution.
			graphics.DrawImage(image, x, y, image.Width, image.Height);
		}

		public void DrawLine(Color color, int x1, int y1, int x2, int y2)
		{
			using (Pen pen = new Pen(color))
				graphics.DrawLine(pen, x1, y1, x2, y2);
		}

		public void DrawRectangle(RectangleF rectangle, Color color, PenAlignment penAlignment, float penWidth)
		{
			using (Pen pen = new Pen(color, penWidth))
			{
				// Inset keeps the stroke inside the rectangle; Center straddles its edge.
				pen.Alignment = penAlignment;
				graphics.DrawRectangle(pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
			}
		}

		public void FillRectangle(Rectangle rectangle, Color color)
		{
			using (Brush brush = new SolidBrush(color))
				graphics.FillRectangle(brush, rectangle);
		}

		public void FillRectangle(RectangleF rectangle, Color color)
		{
			using (Brush brush = new SolidBrush(color))
				graphics.FillRectangle(brush, rectangle);
		}

		/// <summary>
		/// The format places the text across the rectangle, the alignment down it; vertical text is
		/// turned a quarter turn, flipped text half a turn more.
		/// </summary>
		public void DrawString(string text, RectangleF rectangle, Font font, Color color, ContentAlignment alignment, StringFormat format, Orientation orientation, bool flipText)
		{
			// Cloned so setting LineAlignment leaves the caller's format unchanged.
			using (StringFormat f = (StringFormat)format.Clone())
			using (Brush brush = new SolidBrush(color))
			{
				// ContentAlignment values are powers of two, four per row: Top 1 to 4, Middle 16
				// to 64, Bottom 256 to 1024. MiddleCenter = 32, log2 5, 5/4 = 1, giving Center.
				int row = (int)Math.Log((int)alignment, 2) / 4;
				f.LineAlignment = row == 0 ? StringAlignment.Near : row == 1 ? StringAlignment.Center : StringAlignment.Far;
				GraphicsState state = graphics.Save();
				// Vertical gives 90, flipped 180, both 270.
				float angle = (orientation == Orientation.Vertical ? 90 : 0) + (flipText ? 180 : 0);
				if (angle != 0)
				{
					// The turn is about the rectangle's centre (move there, rotate, move back), so
					// the text stays over the same rectangle.
					graphics.TranslateTransform(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);
					graphics.RotateTransform(angle);
					graphics.TranslateTransform(-(rectangle.X + rectangle.Width / 2), -(rectangle.Y + rectangle.Height / 2));
				}
				graphics.DrawString(text, font, brush, rectangle, f);
				// Restoring removes the rotation before any later drawing.
				graphics.Restore(state);
			}
		}
	}
}
