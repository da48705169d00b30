using System.Collections.Generic;

namespace ComponentPro.PdfInspector
{
	/// <summary>
	/// A run of glyphs (by id) that substitutions (GSUB) work on.
	/// </summary>
	internal class GlyphList : List<GlyphInfo>
	{
		public GlyphList(int capacity) : base(capacity)
		{
		}

		public void Add(ushort glyphId)
		{
			Add(new GlyphInfo(glyphId));
		}
	}

	internal class GlyphInfo
	{
		public GlyphInfo(ushort glyphId)
		{
			GlyphId = glyphId;
		}

		public ushort GlyphId { get; private set; }
	}

	/// <summary>
	/// A single substitution subtable: glyphs its Coverage holds are replaced one for one.
	/// </summary>
	internal abstract class SingleSubstitution : FontObject
	{
		private ushort coverageOffset;

		private Coverage coverage;

		protected SingleSubstitution(FontSource fontSource) : base(fontSource)
		{
		}

		public Coverage Coverage
		{
			get
			{
				if (coverage == null)
				{
					Reader.PushPosition();
					Reader.Seek(Offset + coverageOffset, System.IO.SeekOrigin.Begin);
					coverage = new Coverage(FontSource);
					coverage.Read(Reader);
					Reader.PopPosition();
				}
				return coverage;
			}
		}

		public abstract GlyphList Apply(GlyphList glyphs);

		public override void Read(FontReader reader)
		{
			coverageOffset = reader.ReadUInt16();
		}

		internal override void Save(FontWriter writer)
		{
			Coverage.Save(writer);
		}

		internal override void Load(FontReader reader)
		{
			coverage = new Coverage(FontSource);
			coverage.Load(reader);
		}
	}

	/// <summary>
	/// A coverage table: the glyphs a lookup applies to, as a list (format 1) or ranges (format 2);
	/// GetCoverageIndex gives a glyph's index in it, -1 when it is not covered.
	/// </summary>
	internal class Coverage : FontObject
	{
		private ushort[] glyphs = new ushort[0];

		private RangeRecord[] ranges = new RangeRecord[0];

		public Coverage(FontSource fontSource) : base(fontSource)
		{
		}

		public int GetCoverageIndex(ushort glyphId)
		{
			int index = System.Array.IndexOf(glyphs, glyphId);
			if (index >= 0)
			{
				return index;
			}
			foreach (RangeRecord range in ranges)
			{
				if (glyphId >= range.Start && glyphId <= range.End)
				{
					return range.GetCoverageIndex(glyphId);
				}
			}
			return -1;
		}

		public override void Read(FontReader reader)
		{
			ushort format = reader.ReadUInt16();
			ushort count = reader.ReadUInt16();
			if (format == 1)
			{
				glyphs = new ushort[count];
				for (int i = 0; i < count; i++)
				{
					glyphs[i] = reader.ReadUInt16();
				}
			}
			else
			{
				ranges = new RangeRecord[count];
				for (int i = 0; i < count; i++)
				{
					ranges[i] = new RangeRecord();
					ranges[i].Read(reader);
				}
			}
		}

		internal override void Save(FontWriter writer)
		{
			writer.WriteUInt16((ushort)glyphs.Length);
			foreach (ushort glyph in glyphs)
			{
				writer.WriteUInt16(glyph);
			}
			writer.WriteUInt16((ushort)ranges.Length);
			foreach (RangeRecord range in ranges)
			{
				range.Save(writer);
			}
		}

		internal override void Load(FontReader reader)
		{
			glyphs = new ushort[reader.ReadUInt16()];
			for (int i = 0; i < glyphs.Length; i++)
			{
				glyphs[i] = reader.ReadUInt16();
			}
			ranges = new RangeRecord[reader.ReadUInt16()];
			for (int i = 0; i < ranges.Length; i++)
			{
				ranges[i] = new RangeRecord();
				ranges[i].Read(reader);
			}
		}
	}

	/// <summary>
	/// A record of a contextual substitution: at which glyph of the matched run which lookup applies.
	/// </summary>
	internal class SubstitutionLookupRecord : FontObject
	{
		public SubstitutionLookupRecord(FontSource fontSource) : base(fontSource)
		{
		}

		public ushort SequenceIndex { get; private set; }

		public ushort LookupListIndex { get; private set; }

		public override void Read(FontReader reader)
		{
			SequenceIndex = reader.ReadUInt16();
			LookupListIndex = reader.ReadUInt16();
		}
	}
}
