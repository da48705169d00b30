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
			get { return BitHelper.IsBitSet(Flags, 0); }
		}
	}

	/// <summary>
	/// A part of a composite glyph: another glyph placed by an offset and, optionally, a scale or
	/// a 2x2 matrix (flag bits 0 words, 1 x/y values, 3 scale, 5 more components, 6 x and y
	/// scale, 7 two by two).
	/// </summary>
	internal class GlyphComponent
	{
		private ushort flags;

		public ushort GlyphIndex { get; private set; }

		public TransformMatrix Transform { get; private set; }

		public bool HasFlag(byte bit)
		{
			return BitHelper.IsBitSet(flags, bit);
		}

		public void Read(FontReader reader)
		{
			flags = reader.ReadUInt16();
			GlyphIndex = reader.ReadUInt16();
			double dx, dy;
			if (HasFlag(0))
			{
				dx = reader.ReadInt16();
				dy = reader.ReadInt16();
			}
			else
			{
				dx = (sbyte)reader.ReadByte();
				dy = (sbyte)reader.ReadByte();
			}
			if (!HasFlag(1))
			{
				// point-number matching is not followed; the part stays where it is
				dx = 0;
				dy = 0;
			}
			double a = 1, b = 0, c = 0, d = 1;
			if (HasFlag(3))
			{
				a = d = reader.ReadInt16() / 16384.0;
			}
			else if (HasFlag(6))
			{
				a = reader.ReadInt16() / 16384.0;
				d = reader.ReadInt16() / 16384.0;
			}
			else if (HasFlag(7))
			{
				a = reader.ReadInt16() / 16384.0;
				b = reader.ReadInt16() / 16384.0;
				c = reader.ReadInt16() / 16384.0;
				d = reader.ReadInt16() / 16384.0;
			}
			Transform = new TransformMatrix(a, b, c, d, dx, dy);
		}
	}
}
