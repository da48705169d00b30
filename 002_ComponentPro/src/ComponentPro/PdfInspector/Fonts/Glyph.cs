using System.Collections.Generic;
using ComponentPro.Drawing;

namespace ComponentPro.PdfInspector
{
	/// <summary>
	/// A glyph of a TrueType font: its header (number of contours, bounds) and the contours its
	/// kind (simple or composite) reads after it, in font units.
	/// </summary>
	internal abstract class Glyph : FontObject
	{
		private readonly ushort glyphId;

		protected Glyph(FontSource fontSource, ushort glyphId) : base(fontSource)
		{
			this.glyphId = glyphId;
		}

		public ushort GlyphId
		{
			get { return glyphId; }
		}

		/// <summary>Negative for a composite glyph.</summary>
		public short NumberOfContours { get; set; }

		internal abstract IEnumerable<OutlinePoint[]> Contours { get; }
	}

	/// <summary>
	/// A point of a glyph contour; flag bit 0 says whether it lies on the curve (else it is a
	/// quadratic control point).
	/// </summary>
	internal class OutlinePoint
	{
		public OutlinePoint(byte flags)
		{
			Flags = flags;
		}

		public OutlinePoint(double x, double y, byte flags)
		{
			Point = new Point(x, y);
			Flags = flags;
		}

		public Point Point { get; set; }

		public byte Flags { get; private set; }

		public bool IsOnCurve
		{
			get { return c_hb.c_134fbefe(Flags, 0); }
		}
	}
}
