global using TransformMatrix = c_b;
// The font source (c_li), the TrueType reader (c_lh) and the composite-glyph part (c_cp) of the
// obfuscated font code are the font code's FontSource, FontReader and GlyphComponent.
global using c_li = ComponentPro.PdfInspector.FontSource;
global using c_lh = ComponentPro.PdfInspector.FontReader;
global using GlyphComponent = ComponentPro.PdfInspector.LegacyProtectedStreamManager.c_cp;

using System.Collections.Generic;
using ComponentPro.Drawing;

namespace ComponentPro.PdfInspector
{
	/// <summary>
	/// A font program the engine reads glyphs from: the font code's font source, under the name
	/// the engine gives font sources (c_k: advance widths and outlines of glyphs).
	/// </summary>
	internal abstract class FontSource : c_k
	{
		private readonly FontReader reader;

		protected FontSource(FontReader reader)
		{
			this.reader = reader;
		}

		public FontReader Reader
		{
			get { return reader; }
		}

		public abstract ushort GlyphCount { get; }

		public abstract HeadTable Head { get; }

		/// <summary>The glyph with the id; null for an id past the font's glyphs or one without a shape.</summary>
		public abstract Glyph GetGlyph(ushort glyphId);
	}

	/// <summary>
	/// A font file: its bytes, read through Reader (a single font, or a collection of them).
	/// </summary>
	internal class FontFile
	{
		private readonly FontReader reader;

		public FontFile(byte[] data)
		{
			reader = new FontReader(data);
		}

		public FontReader Reader
		{
			get { return reader; }
		}
	}

	/// <summary>
	/// The head table: units per em, bounds, and the format of the loca table's offsets.
	/// </summary>
	internal class HeadTable : FontTable
	{
		public HeadTable(FontSource fontSource) : base(fontSource)
		{
		}

		internal override uint Tag
		{
			get { return TableTags.Head; }
		}

		public ushort UnitsPerEm { get; private set; }

		/// <summary>0: loca holds 16-bit offsets (halved), 1: 32-bit offsets.</summary>
		public short IndexToLocFormat { get; private set; }

		public override void Read(FontReader reader)
		{
			reader.Seek(18, System.IO.SeekOrigin.Current);
			UnitsPerEm = reader.ReadUInt16();
			reader.Seek(30, System.IO.SeekOrigin.Current);
			IndexToLocFormat = reader.ReadInt16();
		}
	}

	/// <summary>
	/// The cmap table: the subtables (by platform and encoding) that map character codes to glyph
	/// ids; formats 0, 4, 6 and 12 are read.
	/// </summary>
	internal class CMapTable : FontTable
	{
		private readonly Dictionary<uint, Dictionary<uint, ushort>> maps = new Dictionary<uint, Dictionary<uint, ushort>>();

		public CMapTable(FontSource fontSource) : base(fontSource)
		{
		}

		internal override uint Tag
		{
			get { return TableTags.Cmap; }
		}

		public bool HasSubtable(ushort platformId, ushort encodingId)
		{
			return maps.ContainsKey(Key(platformId, encodingId));
		}

		/// <summary>The glyph id of a code in the platform/encoding subtable; 0 (.notdef) when it has none.</summary>
		public ushort GetGlyphId(ushort platformId, ushort encodingId, uint code)
		{
			Dictionary<uint, ushort> map;
			ushort glyphId;
			return maps.TryGetValue(Key(platformId, encodingId), out map) && map.TryGetValue(code, out glyphId) ? glyphId : (ushort)0;
		}

		public override void Read(FontReader reader)
		{
			long start = reader.Position;
			reader.ReadUInt16();
			ushort count = reader.ReadUInt16();
			List<EncodingRecord> records = new List<EncodingRecord>();
			for (int i = 0; i < count; i++)
			{
				EncodingRecord record = new EncodingRecord();
				record.Read(reader);
				records.Add(record);
			}
			foreach (EncodingRecord record in records)
			{
				reader.Seek(start + record.Offset, System.IO.SeekOrigin.Begin);
				maps[Key(record.PlatformId, record.EncodingId)] = ReadSubtable(reader);
			}
		}

		private static uint Key(ushort platformId, ushort encodingId)
		{
			return ((uint)platformId << 16) | encodingId;
		}

		private static Dictionary<uint, ushort> ReadSubtable(FontReader reader)
		{
			Dictionary<uint, ushort> map = new Dictionary<uint, ushort>();
			long start = reader.Position;
			ushort format = reader.ReadUInt16();
			switch (format)
			{
				case 0:
					reader.Seek(4, System.IO.SeekOrigin.Current);
					for (uint code = 0; code < 256; code++)
					{
						map[code] = reader.ReadByte();
					}
					break;
				case 4:
				{
					reader.Seek(4, System.IO.SeekOrigin.Current);
					int segments = reader.ReadUInt16() / 2;
					reader.Seek(6, System.IO.SeekOrigin.Current);
					ushort[] ends = ReadArray(reader, segments);
					reader.ReadUInt16();
					ushort[] starts = ReadArray(reader, segments);
					ushort[] deltas = ReadArray(reader, segments);
					long rangeOffsetsAt = reader.Position;
					ushort[] rangeOffsets = ReadArray(reader, segments);
					for (int s = 0; s < segments; s++)
					{
						for (uint code = starts[s]; code <= ends[s] && code != 0xFFFF; code++)
						{
							ushort glyphId;
							if (rangeOffsets[s] == 0)
							{
								glyphId = (ushort)(code + deltas[s]);
							}
							else
							{
								reader.Seek(rangeOffsetsAt + 2 * s + rangeOffsets[s] + 2 * (code - starts[s]), System.IO.SeekOrigin.Begin);
								glyphId = reader.ReadUInt16();
								if (glyphId != 0)
								{
									glyphId = (ushort)(glyphId + deltas[s]);
								}
							}
							map[code] = glyphId;
						}
					}
					break;
				}
				case 6:
				{
					reader.Seek(4, System.IO.SeekOrigin.Current);
					ushort first = reader.ReadUInt16();
					ushort count = reader.ReadUInt16();
					for (uint i = 0; i < count; i++)
					{
						map[first + i] = reader.ReadUInt16();
					}
					break;
				}
				case 12:
				{
					reader.Seek(10, System.IO.SeekOrigin.Current);
					uint groups = reader.ReadUInt32();
					for (uint g = 0; g < groups && g < 65536; g++)
					{
						uint first = reader.ReadUInt32();
						uint last = reader.ReadUInt32();
						uint glyphId = reader.ReadUInt32();
						for (uint code = first; code <= last && code - first < 65536; code++)
						{
							map[code] = (ushort)(glyphId + code - first);
						}
					}
					break;
				}
			}
			return map;
		}

		private static ushort[] ReadArray(FontReader reader, int count)
		{
			ushort[] values = new ushort[count];
			for (int i = 0; i < count; i++)
			{
				values[i] = reader.ReadUInt16();
			}
			return values;
		}
	}

	/// <summary>
	/// A TrueType font program (an embedded FontFile2, or one font of a collection): its tables
	/// head, maxp, hhea, hmtx, loca, glyf and cmap. As a font source it gives a glyph's advance
	/// width (hmtx) and its outline (glyf), the quadratic curves written as cubic ones.
	/// </summary>
	internal class TrueTypeFont : FontSource
	{
		private readonly Dictionary<uint, long> tableOffsets = new Dictionary<uint, long>();

		private readonly Dictionary<ushort, Glyph> glyphs = new Dictionary<ushort, Glyph>();

		private readonly HeadTable head;

		private readonly LocaTable loca;

		private readonly CMapTable cmap;

		private readonly HorizontalMetric[] metrics;

		private readonly ushort glyphCount;

		public TrueTypeFont(FontReader reader) : base(reader)
		{
			reader.ReadUInt32();
			ushort count = reader.ReadUInt16();
			reader.Seek(6, System.IO.SeekOrigin.Current);
			for (int i = 0; i < count; i++)
			{
				uint tag = reader.ReadUInt32();
				reader.ReadUInt32();
				tableOffsets[tag] = reader.ReadUInt32();
				reader.ReadUInt32();
			}
			head = (HeadTable)ReadTable(new HeadTable(this));
			if (Seek(TableTags.Maxp, 4))
			{
				glyphCount = reader.ReadUInt16();
			}
			ushort metricCount = Seek(TableTags.Hhea, 34) ? reader.ReadUInt16() : (ushort)0;
			metrics = new HorizontalMetric[System.Math.Min(metricCount, glyphCount == 0 ? metricCount : glyphCount)];
			if (Seek(TableTags.Hmtx, 0))
			{
				for (int i = 0; i < metrics.Length; i++)
				{
					metrics[i] = new HorizontalMetric();
					metrics[i].Read(reader);
				}
			}
			loca = (LocaTable)ReadTable(new LocaTable(this));
			cmap = (CMapTable)ReadTable(new CMapTable(this));
		}

		public override ushort GlyphCount
		{
			get { return glyphCount; }
		}

		public override HeadTable Head
		{
			get { return head; }
		}

		public CMapTable CMap
		{
			get { return cmap; }
		}

		public override Glyph GetGlyph(ushort glyphId)
		{
			Glyph glyph;
			if (glyphs.TryGetValue(glyphId, out glyph))
			{
				return glyph;
			}
			long offset = loca == null ? -1 : loca.GetGlyphOffset(glyphId);
			if (offset >= 0 && Seek(TableTags.Glyf, offset))
			{
				Reader.PushPosition();
				short contours = Reader.ReadInt16();
				Reader.Seek(8, System.IO.SeekOrigin.Current);
				glyph = contours >= 0 ? (Glyph)new SimpleGlyph(this, glyphId) : new CompositeGlyph(this, glyphId);
				glyph.NumberOfContours = contours;
				glyphs[glyphId] = glyph;
				glyph.Read(Reader);
				Reader.PopPosition();
			}
			glyphs[glyphId] = glyph;
			return glyph;
		}

		/// <summary>The advance width of the glyph (GlyphId), in units of the font size.</summary>
		public override void c_a1173785(c_tj glyph)
		{
			if (metrics.Length == 0 || head.UnitsPerEm == 0)
			{
				return;
			}
			HorizontalMetric metric = metrics[System.Math.Min(glyph.GlyphId, metrics.Length - 1)];
			glyph.AdvancedWidth = metric.AdvanceWidth / (double)head.UnitsPerEm;
		}

		/// <summary>
		/// The outline of the glyph (GlyphId): size units per em, from the glyph's origin on the
		/// baseline with y down, filled by the non-zero rule.
		/// </summary>
		public override void c_edf0f790(c_tj glyph, double size)
		{
			Glyph shape = GetGlyph(glyph.GlyphId);
			if (shape == null || shape.Contours == null || head.UnitsPerEm == 0)
			{
				return;
			}
			double scale = size / head.UnitsPerEm;
			c_en geometry = new c_en();
			foreach (OutlinePoint[] contour in shape.Contours)
			{
				c_em figure = Figure(contour, p => new Point(p.X * scale, -p.Y * scale));
				if (figure != null)
				{
					geometry.get_Figures().Add(figure);
				}
			}
			glyph.Outlines = new c_o(geometry, size);
		}

		/// <summary>A closed figure through the contour's points; two control points in a row imply an on-curve point between them.</summary>
		private static c_em Figure(OutlinePoint[] contour, System.Func<Point, Point> map)
		{
			int count = contour.Length;
			if (count == 0 || contour[0] == null)
			{
				return null;
			}
			int first = System.Array.FindIndex(contour, p => p != null && p.IsOnCurve);
			Point start = first >= 0 ? contour[first].Point : Middle(contour[0].Point, contour[1 % count].Point);
			c_em figure = new c_em();
			figure.StartPoint = map(start);
			Point current = start;
			Point? control = null;
			int begin = first >= 0 ? first + 1 : 1;
			for (int k = 0; k < count; k++)
			{
				OutlinePoint point = contour[(begin + k) % count];
				if (point == null)
				{
					continue;
				}
				if (point.IsOnCurve)
				{
					current = control == null ? Line(figure, point.Point, map) : Curve(figure, current, control.Value, point.Point, map);
					control = null;
				}
				else
				{
					if (control != null)
					{
						current = Curve(figure, current, control.Value, Middle(control.Value, point.Point), map);
					}
					control = point.Point;
				}
			}
			if (control != null)
			{
				Curve(figure, current, control.Value, start, map);
			}
			figure.IsClosed = true;
			figure.IsFilled = true;
			return figure;
		}

		private static Point Line(c_em figure, Point to, System.Func<Point, Point> map)
		{
			c_qo line = new c_qo();
			line.set_Point(map(to));
			figure.Segments.Add(line);
			return to;
		}

		private static Point Curve(c_em figure, Point from, Point control, Point to, System.Func<Point, Point> map)
		{
			c_qn curve = new c_qn();
			curve.Point1 = map(new Point(from.X + 2.0 / 3.0 * (control.X - from.X), from.Y + 2.0 / 3.0 * (control.Y - from.Y)));
			curve.Point2 = map(new Point(to.X + 2.0 / 3.0 * (control.X - to.X), to.Y + 2.0 / 3.0 * (control.Y - to.Y)));
			curve.Point3 = map(to);
			figure.Segments.Add(curve);
			return to;
		}

		private static Point Middle(Point a, Point b)
		{
			return new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2);
		}

		private FontTable ReadTable(FontTable table)
		{
			if (!Seek(table.Tag, 0))
			{
				return null;
			}
			table.Offset = Reader.Position;
			table.Read(Reader);
			return table;
		}

		private bool Seek(uint tag, long offset)
		{
			long start;
			if (!tableOffsets.TryGetValue(tag, out start))
			{
				return false;
			}
			Reader.Seek(start + offset, System.IO.SeekOrigin.Begin);
			return true;
		}
	}
}
