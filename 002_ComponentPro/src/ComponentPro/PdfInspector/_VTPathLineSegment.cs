/*
 * A straight path segment between two points; Clone copies both points into a new segment, and
 * Transform replaces each point with its transformed position.
 */
using ComponentPro.Drawing;

namespace ComponentPro.PdfInspector
{
	internal class _VTPathLineSegment : _VTPathSegment
	{

		public Point Point1 { get; set; }

		public Point Point2 { get; set; }

		public override _VTPathSegment Clone()
		{
			var clone = new _VTPathLineSegment();

			clone.Point1 = this.Point1;
			clone.Point2 = this.Point2;

			return clone;
		}

		public override void Transform( _VTransform trans )
		{
			Point1 = trans.TransformPoint( Point1 );
			Point2 = trans.TransformPoint( Point2 );
		}
	}
}
