using ComponentPro.Drawing;

namespace ComponentPro.PdfInspector
{
	/// <summary>
	/// An affine transform applied to the points of a path (Transform of _VTPath and its segments).
	/// </summary>
	internal class _VTransform
	{
		private readonly c_b matrix;

		public _VTransform(c_b matrix)
		{
			this.matrix = matrix;
		}

		public Point TransformPoint(Point point)
		{
			return matrix.c_65aaba64(point);
		}
	}
}
