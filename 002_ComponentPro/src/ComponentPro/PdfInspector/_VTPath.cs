using System.Collections.Generic;
using ComponentPro.Drawing;

namespace ComponentPro.PdfInspector
{
	/// <summary>
	/// An abstract base class for VTPath segments.
	/// </summary>
	internal abstract class _VTPathSegment
	{
		/// <summary>
		/// Must return an independent copy, because _VTPath.Clone relies on it before any
		/// Transform.
		/// </summary>
		public abstract _VTPathSegment Clone();
		public abstract void Transform( _VTransform trans );
	}

	internal class _VTPathCurveSegment : _VTPathSegment
	{

		public Point Point1 { get; set; }
		public Point Point2 { get; set; }
		public Point Point3 { get; set; }

		public override _VTPathSegment Clone()
		{
			var clone = new _VTPathCurveSegment();

			clone.Point1 = this.Point1;
			clone.Point2 = this.Point2;
			clone.Point3 = this.Point3;

			return clone;
		}

		public override void Transform( _VTransform trans )
		{
			// Replaces the points in place. Clone first to keep the untransformed segment.
			Point1 = trans.TransformPoint( Point1 );
			Point2 = trans.TransformPoint( Point2 );
			Point3 = trans.TransformPoint( Point3 );
		}
	}

	internal class _VTPathMoveSegment : _VTPathSegment
	{

		public Point Point { get; set; }

		public override _VTPathSegment Clone()
		{
			var clone = new _VTPathMoveSegment();

			clone.Point = this.Point;

			return clone;
		}

		public override void Transform( _VTransform trans )
		{
			Point = trans.TransformPoint( Point );
		}
	}

	/// <summary>
	/// Represents a path.
	/// </summary>
	internal class _VTPath
	{
		public _VTPath()
		{
			// Segments starts empty rather than null, so Clone and Transform can enumerate it
			// directly.
			Segments = new List<_VTPathSegment>();
		}

		#region Properties

		/// <summary>
		/// Gets/Sets the segments of this path.
		/// </summary>
		public List<_VTPathSegment> Segments { get; set; }

		/// <summary>
		/// Gets/Sets a value that indicates if this path is closed.
		/// </summary>
		public bool IsClosed { get; set; }

		/// <summary>
		/// Gets/Sets a value that indicates if this path is filled.
		/// </summary>
		public bool IsFilled { get; set; }

		/// <summary>
		/// Gets/Sets the operating point of this path.
		/// </summary>
		public Point StartPoint { get; set; }

		#endregion

		/// <summary>
		/// Each segment is cloned separately, so transforming the copy does not change the
		/// original's segments.
		/// </summary>
		public _VTPath Clone()
		{
			var clone = new _VTPath();

			clone.IsClosed = IsClosed;
			clone.IsFilled = IsFilled;
			clone.StartPoint = StartPoint;

			foreach( var seg in Segments )
			{
				clone.Segments.Add( seg.Clone() );
			}

			return clone;
		}

		#region PSL Evaluation Methods

		internal void Transform( _VTransform trans )
		{
			// StartPoint is transformed too, so it stays in the same space as the segments.
			StartPoint = trans.TransformPoint( StartPoint );

			foreach( var seg in Segments )
			{
				seg.Transform( trans );
			}
		}

		#endregion
	}
}
