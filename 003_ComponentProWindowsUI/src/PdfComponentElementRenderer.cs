using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ComponentPro.PdfInspector;

namespace ComponentPro.Windows.UI
{
	/// <summary>
	/// Turns the engine's geometry, matrices and decoded images into System.Drawing ones. The
	/// paths of geometries are kept (the stock), so a glyph's outline is built once however often
	/// it is drawn; the page renderers of the viewer share them from any thread.
	/// </summary>
	internal class PdfComponentElementRenderer
	{
		private readonly Dictionary<c_en, GraphicsPath> stock = new Dictionary<c_en, GraphicsPath>();

		public Matrix GetMatrix(c_b matrix)
		{
			return new Matrix((float)matrix.M11, (float)matrix.M12, (float)matrix.M21, (float)matrix.M22, (float)matrix.OffsetX, (float)matrix.OffsetY);
		}

		/// <summary>A path's geometry in the path's own space.</summary>
		public GraphicsPath GetPath(c_xc path)
		{
			c_en data = path.get_Data();
			return data == null ? new GraphicsPath() : GetPath(data, data.get_TransformMatrix());
		}

		/// <summary>The geometry's figures through the matrix.</summary>
		public GraphicsPath GetPath(c_en geometry, c_b matrix)
		{
			GraphicsPath path;
			lock (stock)
			{
				GraphicsPath figures;
				if (!stock.TryGetValue(geometry, out figures))
				{
					figures = CreatePath(geometry);
					stock[geometry] = figures;
				}
				path = (GraphicsPath)figures.Clone();
			}
			using (Matrix m = GetMatrix(matrix))
				path.Transform(m);
			return path;
		}

		private static GraphicsPath CreatePath(c_en geometry)
		{
			GraphicsPath path = new GraphicsPath(geometry.get_FillRule() == c_el.a ? FillMode.Alternate : FillMode.Winding);
			foreach (_VTPath figure in geometry.get_Figures())
			{
				path.StartFigure();
				PointF current = figure.StartPoint;
				foreach (_VTPathSegment segment in figure.Segments)
				{
					c_qo line = segment as c_qo;
					_VTPathCurveSegment curve = segment as _VTPathCurveSegment;
					if (line != null)
					{
						PointF to = line.get_Point();
						path.AddLine(current, to);
						current = to;
					}
					else if (curve != null)
					{
						path.AddBezier(current, curve.Point1, curve.Point2, curve.Point3);
						current = curve.Point3;
					}
				}
				if (figure.IsClosed)
					path.CloseFigure();
			}
			return path;
		}

		/// <summary>A new bitmap of the image's pixels (the caller disposes it).</summary>
		public Bitmap CreateBitmap(c_kq image)
		{
			return image.c_6f2d0f4a();
		}

		/// <summary>Drops the kept paths (a new document, or the viewer goes).</summary>
		public void ClearStock()
		{
			lock (stock)
			{
				foreach (GraphicsPath path in stock.Values)
					path.Dispose();
				stock.Clear();
			}
		}
	}
}
