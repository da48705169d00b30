/// <summary>
/// Reads font tables from a shared font source and gives access to their fields. Each table can
/// also be written to a compact form and read back from it. Each class has three paths: c_19bbef13
/// parses the font data, c_759a07c9 writes the compact form, and c_bf28eea9 reads that compact form
/// back in the same field order. c_tu holds offsets to three lists (scripts, features and lookups)
/// and parses each list only on first use. Lookups chain from the lookup list to sub-tables, then
/// to ligature sets and ligatures or to sequences, and are applied in turn to a glyph run (c_cs).
/// Every out-of-line read seeks to the target's own Offset plus a stored relative offset, between
/// the reader calls c_ca2c603 and c_56f4e565.
/// </summary>
class c_tu : c_lj
{
	ushort scriptListOffset;
	ushort featureListOffset;
	ushort lookupListOffset;
	c_me scriptList;
	c_mc lookupList;
	c_lp featureList;

	public c_tu(c_li fontSource) : base(fontSource) { }

	internal override uint Tag
	{
		get { return c_bq.k; }
	}

	/// <summary>
	/// Parses one list at this table's Offset plus its stored relative offset. For example, a table
	/// at 1000 with offset 26 parses at 1026.
	/// </summary>
	private void LoadSubTable<T>(T table, ushort offset) where T : c_t
	{
		// A zero offset leaves the list object created but unparsed, so later queries run against
		// an empty list.
		if (offset == 0) return;
		long position = Offset + (uint)offset;
		// The list's Offset has to be set before parsing, because its own lazy reads add their
		// offsets to it.
		table.Offset = position;
		Reader.c_ca2c603();
		Reader.c_8ae6c17e(position, System.IO.SeekOrigin.Begin);
		table.c_19bbef13(Reader);
		Reader.c_56f4e565();
	}

	private void LoadScriptList()
	{
		scriptList = new c_me(FontSource);
		LoadSubTable(scriptList, scriptListOffset);
	}

	private void LoadFeatureList()
	{
		featureList = new c_lp(FontSource);
		LoadSubTable(featureList, featureListOffset);
	}

	private void LoadLookupList()
	{
		lookupList = new c_mc(FontSource);
		LoadSubTable(lookupList, lookupListOffset);
	}

	/// <summary>
	/// Each of these three accessors parses its list on the first call only and then forwards the
	/// query to it.
	/// </summary>
	public c_md c_beffb156(uint tag)
	{
		if (scriptList == null) LoadScriptList();
		return scriptList.c_beffb156(tag);
	}

	public c_lo c_380b7c03(ushort index)
	{
		if (featureList == null) LoadFeatureList();
		return featureList.c_380b7c03(index);
	}

	public c_mb c_f027c8a0(ushort index)
	{
		if (lookupList == null) LoadLookupList();
		return lookupList.c_f027c8a0(index);
	}

	public override void c_19bbef13(c_lh reader)
	{
		// A leading value is skipped; the three list offsets follow it in order.
		reader.c_de41a1b2();
		scriptListOffset = reader.c_3d465abd();
		featureListOffset = reader.c_3d465abd();
		lookupListOffset = reader.c_3d465abd();
	}

	/// <summary>
	/// Reloads all three lists from the font data. It writes a 1 byte and then the script, feature
	/// and lookup lists in that fixed order, which c_bf28eea9 expects.
	/// </summary>
	internal override void c_759a07c9(c_m writer)
	{
		LoadScriptList();
		LoadFeatureList();
		LoadLookupList();

		if (scriptList == null || featureList == null || lookupList == null)
		{
			writer.c_759a07c9(0);
			return;
		}

		writer.c_759a07c9(1);

		scriptList.c_759a07c9(writer);
		featureList.c_759a07c9(writer);
		lookupList.c_759a07c9(writer);
	}

	internal override void c_bf28eea9(c_lh reader)
	{
		// A zero byte means no lists were written, so all three fields keep their previous values.
		byte hasTables = reader.c_19bbef13();
		if (hasTables > 0)
		{
			scriptList = new c_me(FontSource);
			featureList = new c_lp(FontSource);
			lookupList = new c_mc(FontSource);
			scriptList.c_bf28eea9(reader);
			featureList.c_bf28eea9(reader);
			lookupList.c_bf28eea9(reader);
		}
	}
}
/// <summary>
/// Reads the font-wide header values: flags, units per em, bounding box, style bits and the
/// location format.
/// </summary>
class c_tv : c_lj
{
	ushort macStyle;
	ushort flags;
	short glyphDataFormat;
	ushort unitsPerEm;
	ComponentPro.Drawing.Rect bbox;
	short indexToLocFormat;

	public c_tv(c_li fontSource) : base(fontSource) { }

	internal override uint Tag
	{
		get { return c_bq.g; }
	}

	public ushort Flags { get { return flags; } private set { flags = value; } }
	public short GlyphDataFormat { get { return glyphDataFormat; } private set { glyphDataFormat = value; } }
	public ushort UnitsPerEm { get { return unitsPerEm; } private set { unitsPerEm = value; } }
	public ComponentPro.Drawing.Rect BBox { get { return bbox; } private set { bbox = value; } }
	public short IndexToLocFormat { get { return indexToLocFormat; } private set { indexToLocFormat = value; } }
	public bool IsBold { get { return HasStyleBit(0); } }
	public bool IsItalic { get { return HasStyleBit(1); } }

	/// <summary>
	/// Tests one bit of macStyle. For example, macStyle 3 has bits 0 and 1 set, so both IsBold and
	/// IsItalic are true.
	/// </summary>
	private bool HasStyleBit(byte bit)
	{
		return ((macStyle & (1 << bit)) != 0);
	}

	public override void c_19bbef13(c_lh reader)
	{
		// The reads that are not assigned only advance the reader past fields this class does not
		// keep, so their count and widths must stay as they are.
		reader.c_de41a1b2();
		reader.c_de41a1b2();
		reader.c_559fcf4b();
		reader.c_559fcf4b();
		Flags = reader.c_3d465abd();
		UnitsPerEm = reader.c_3d465abd();
		reader.c_f4d08e3e();
		reader.c_f4d08e3e();
		// C# evaluates arguments left to right, so the first two shorts form the first point and
		// the next two form the second.
		BBox = new ComponentPro.Drawing.Rect(
			new ComponentPro.Drawing.Point(reader.c_d07fce10(), reader.c_d07fce10()),
			new ComponentPro.Drawing.Point(reader.c_d07fce10(), reader.c_d07fce10()));
		macStyle = reader.c_3d465abd();
		reader.c_3d465abd();
		reader.c_d07fce10();
		IndexToLocFormat = reader.c_d07fce10();
		reader.c_d07fce10();
	}

	/// <summary>
	/// The compact form keeps only UnitsPerEm, and c_bf28eea9 reads back exactly that one value.
	/// </summary>
	internal override void c_759a07c9(c_m writer)
	{
		writer.c_80961673(UnitsPerEm);
	}

	internal override void c_bf28eea9(c_lh reader)
	{
		UnitsPerEm = reader.c_3d465abd();
	}
}
/// <summary>
/// Reads the line metrics (ascender, descender, line gap) and the count of full horizontal metric
/// records, which c_tx sizes its array from.
/// </summary>
class c_tw : c_lj
{
	short ascender;
	short descender;
	short lineGap;
	ushort numberOfHMetrics;

	public c_tw(c_li fontSource) : base(fontSource) { }

	internal override uint Tag { get { return c_bq.h; } }

	public short Ascender { get { return ascender; } private set { ascender = value; } }
	public short Descender { get { return descender; } private set { descender = value; } }
	public short LineGap { get { return lineGap; } private set { lineGap = value; } }
	public ushort NumberOfHMetrics { get { return numberOfHMetrics; } private set { numberOfHMetrics = value; } }

	public override void c_19bbef13(c_lh reader)
	{
		// After LineGap, one ushort and eleven shorts are skipped before NumberOfHMetrics;
		// changing that count shifts the value read.
		reader.c_de41a1b2();
		Ascender = reader.c_d07fce10();
		Descender = reader.c_d07fce10();
		LineGap = reader.c_d07fce10();
		reader.c_3d465abd();
		reader.c_d07fce10();
		reader.c_d07fce10();
		reader.c_d07fce10();
		reader.c_d07fce10();
		reader.c_d07fce10();
		reader.c_d07fce10();
		reader.c_d07fce10();
		reader.c_d07fce10();
		reader.c_d07fce10();
		reader.c_d07fce10();
		reader.c_d07fce10();
		NumberOfHMetrics = reader.c_3d465abd();
	}

	/// <summary>
	/// The compact form holds just these four values, in the same order c_bf28eea9 reads them.
	/// </summary>
	internal override void c_759a07c9(c_m writer)
	{
		writer.c_54642f9f(Ascender);
		writer.c_54642f9f(Descender);
		writer.c_54642f9f(LineGap);
		writer.c_80961673(NumberOfHMetrics);
	}

	internal override void c_bf28eea9(c_lh reader)
	{
		Ascender = reader.c_d07fce10();
		Descender = reader.c_d07fce10();
		LineGap = reader.c_d07fce10();
		NumberOfHMetrics = reader.c_3d465abd();
	}
}
/// <summary>
/// Holds per-glyph horizontal metrics. The first NumberOfHorizontalMetrics glyphs have full
/// records, and any glyphs after them have only a left side bearing.
/// </summary>
class c_tx : c_lj
{
	c_bc[] hMetrics;
	short[] leftSideBearings;

	public c_tx(c_li fontSource) : base (fontSource) { }

	internal override uint Tag { get { return c_bq.i; } }

	/// <summary>
	/// Glyphs past the record array reuse the last record's width. With 3 records, glyph 7 and
	/// glyph -1 both get record 2's width, and an empty array gives 0.
	/// </summary>
	public ushort c_a1173785(int glyphIndex)
	{
		if (hMetrics.Length == 0) return 0;
		if (glyphIndex >= 0 && glyphIndex < hMetrics.Length) return hMetrics[glyphIndex].AdvanceWidth;
		return hMetrics[hMetrics.Length - 1].AdvanceWidth;
	}

	/// <summary>
	/// Glyphs past the records take their bearing from leftSideBearings at glyphIndex minus the
	/// record count. With 3 records, glyph 5 reads entry 2. Any other miss falls back to the last
	/// record, or 0 when there are no records.
	/// </summary>
	public short c_47d252c1(int glyphIndex)
	{
		if (glyphIndex >= 0 && glyphIndex < hMetrics.Length) return hMetrics[glyphIndex].LSB;
		int lsbIndex = glyphIndex - hMetrics.Length;
		if (leftSideBearings != null && lsbIndex >= 0 && lsbIndex < leftSideBearings.Length) return leftSideBearings[lsbIndex];
		if (hMetrics.Length == 0) return 0;
		return hMetrics[hMetrics.Length - 1].LSB;
	}

	public override void c_19bbef13(c_lh reader)
	{
		hMetrics = new c_bc[FontSource.NumberOfHorizontalMetrics];
		for (int i = 0; i < hMetrics.Length; i++)
		{
			c_bc metric = new c_bc();
			metric.c_19bbef13(reader);
			hMetrics[i] = metric;
		}

		// Sized as the glyph count minus the record count, clamped at zero. For example, 10 glyphs
		// and 3 records give 7 entries.
		leftSideBearings = new short[System.Math.Max(0, (int)FontSource.GlyphCount - (int)FontSource.NumberOfHorizontalMetrics)];
		for (int i = 0; i < leftSideBearings.Length; i++)
			leftSideBearings[i] = reader.c_d07fce10();
	}

	internal override void c_759a07c9(c_m writer)
	{
		for (int i = 0; i < hMetrics.Length; i++) hMetrics[i].c_759a07c9(writer);
	}

	/// <summary>
	/// The compact form holds only the full records, so leftSideBearings stays null. c_47d252c1
	/// checks for that null.
	/// </summary>
	internal override void c_bf28eea9(c_lh reader)
	{
		hMetrics = new c_bc[FontSource.NumberOfHorizontalMetrics];
		for (int i = 0; i < FontSource.NumberOfHorizontalMetrics; i++)
		{
			c_bc metric = new c_bc();
			metric.c_19bbef13(reader);
			hMetrics[i] = metric;
		}
	}
}
/// <summary>
/// Lists the feature indices of one script entry and turns them into an ordered list of lookups to
/// run over a glyph run.
/// </summary>
class c_lx : c_t
{
	ushort requiredFeatureIndex;
	ushort[] featureIndices;
	System.Collections.Generic.List<c_e<c_v, c_mb>> lookups;

	public c_lx(c_li fontSource) : base(fontSource) { }

	/// <summary>
	/// Built once on first use. Each entry pairs a feature's FeatureInfo with the lookup fetched
	/// from the font source by index; a missing lookup comes back as null.
	/// </summary>
	System.Collections.Generic.IList<c_e<c_v, c_mb>> Lookups
	{
		get
		{
			if (lookups == null)
			{
				var indices = GetLookupIndices();
				lookups = new System.Collections.Generic.List<c_e<c_v, c_mb>>(indices.Count);
				foreach (var entry in indices)
					lookups.Add(new c_e<c_v, c_mb>(entry.Item1, FontSource.c_f027c8a0(entry.Item2)));
			}
			return lookups;
		}
	}

	int CompareByLookupIndex(c_e<c_v, ushort> first, c_e<c_v, ushort> second)
	{
		return first.Item2.CompareTo(second.Item2);
	}

	/// <summary>
	/// Listed features the source cannot supply are dropped. The required feature, if any, is
	/// appended last.
	/// </summary>
	private System.Collections.Generic.IEnumerable<c_lo> GetFeatures()
	{
		var features = new System.Collections.Generic.List<c_lo>(featureIndices.Length);
		for (int i = 0; i < featureIndices.Length; i++)
		{
			c_lo feature = FontSource.c_380b7c03(featureIndices[i]);
			if (feature != null) features.Add(feature);
		}
		// 0xFFFF is treated as "no required feature".
		if (requiredFeatureIndex != 0xFFFF) features.Add(FontSource.c_380b7c03(requiredFeatureIndex));
		return features;
	}

	/// <summary>
	/// Expands each feature into one pair per lookup index and sorts by that index. A lookup used
	/// by two features therefore appears twice, each with its own FeatureInfo.
	/// </summary>
	private System.Collections.Generic.IList<c_e<c_v, ushort>> GetLookupIndices()
	{
		var result = new System.Collections.Generic.List<c_e<c_v, ushort>>();
		foreach (var feature in GetFeatures())
		{
			var indices = feature.LookupsListIndices;
			foreach (var index in indices) result.Add(new c_e<c_v, ushort>(feature.FeatureInfo, index));
		}
		result.Sort(CompareByLookupIndex);
		return result;
	}

	/// <summary>
	/// Runs the lookups in sorted order. Each one gets the previous one's output, passed through
	/// the paired FeatureInfo's c_95930413.
	/// </summary>
	public c_cs c_62d0edb8(c_cs glyphs)
	{
		c_cs result = glyphs;
		foreach (var lookup in Lookups) result = lookup.Item1.c_95930413(lookup.Item2, result);
		return result;
	}

	public override void c_19bbef13(c_lh reader)
	{
		// A leading value is skipped and is not part of the compact form.
		reader.c_3d465abd();
		requiredFeatureIndex = reader.c_3d465abd();
		var count = reader.c_3d465abd();
		featureIndices = new ushort[count];
		for (int i = 0; i < count; i++) featureIndices[i] = reader.c_3d465abd();
	}

	internal override void c_759a07c9(c_m writer)
	{
		writer.c_80961673(requiredFeatureIndex);
		writer.c_80961673((ushort)featureIndices.Length);
		for (int i = 0; i < featureIndices.Length; i++) writer.c_80961673(featureIndices[i]);
	}

	internal override void c_bf28eea9(c_lh reader)
	{
		requiredFeatureIndex = reader.c_3d465abd();
		var count = reader.c_3d465abd();
		featureIndices = new ushort[count];
		for (int i = 0; i < count; i++) featureIndices[i] = reader.c_3d465abd();
	}
}
/// <summary>
/// One ligature: the glyph to emit and the components that must follow the covered first glyph. The
/// first glyph itself is not stored.
/// </summary>
class c_ly : c_t
{
	ushort[] components;
	ushort ligatureGlyphId;

	public c_ly(c_li fontSource) : base(fontSource) { }

	public ushort LigatureGlyphId { get { return ligatureGlyphId; } private set { ligatureGlyphId = value; } }

	public int Length { get { return components.Length; } }

	/// <summary>
	/// Compares the stored components with glyphs starting at start. Running past the end of the
	/// run fails, and an empty component list always matches.
	/// </summary>
	public bool c_5a7f0738(c_cs glyphs, int start)
	{
		for (int i = 0; i < components.Length; i++)
		{
			if ((i + start >= glyphs.Count) || (components[i] != glyphs[i + start].GlyphId)) return false;
		}
		return true;
	}

	public override void c_19bbef13(c_lh reader)
	{
		LigatureGlyphId = reader.c_3d465abd();
		ushort componentCount = reader.c_3d465abd();
		// The stored count includes the first glyph, so one fewer is read. For example, a count of
		// 3 stores 2 components, and 0 gives none.
		ushort count = (ushort)(componentCount > 0 ? componentCount - 1 : 0);
		components = new ushort[count];
		for (int i = 0; i < count; i++) components[i] = reader.c_3d465abd();
	}

	internal override void c_759a07c9(c_m writer)
	{
		writer.c_80961673(LigatureGlyphId);
		// Adds the first glyph back into the count, so the value written is the form c_19bbef13
		// expects.
		writer.c_80961673((ushort)(components.Length + 1));
		for (int i = 0; i < components.Length; i++)
			writer.c_80961673(components[i]);
	}

	internal override void c_bf28eea9(c_lh reader)
	{
		// The compact form has the same layout as the font data, so the same parser reads both.
		c_19bbef13(reader);
	}
}
/// <summary>
/// The ligatures that can start with one covered glyph, read lazily from offsets relative to this
/// set's Offset.
/// </summary>
class c_lz : c_t
{
	ushort[] ligatureOffsets;
	c_ly[] ligatures;

	public c_lz(c_li fontSource) : base(fontSource) { }

	public c_ly[] Ligatures
	{
		get
		{
			if (ligatures == null)
			{
				ligatures = new c_ly[ligatureOffsets.Length];
				for (int i = 0; i < ligatures.Length; i++)
					ligatures[i] = ReadLigature(Reader, ligatureOffsets[i]);
			}
			return ligatures;
		}
	}

	private c_ly ReadLigature(c_lh reader, ushort offset)
	{
		reader.c_ca2c603();
		reader.c_8ae6c17e(Offset + offset, System.IO.SeekOrigin.Begin);
		c_ly ligature = new c_ly(FontSource);
		ligature.c_19bbef13(reader);
		reader.c_56f4e565();
		return ligature;
	}

	/// <summary>
	/// Returns the first ligature in stored order whose components match the glyphs after index. It
	/// checks from index + 1 because the glyph at index is the covered first glyph.
	/// </summary>
	public c_ly c_25e9878f(c_cs glyphs, int index)
	{
		foreach (c_ly ligature in Ligatures)
		{
			if (ligature.c_5a7f0738(glyphs, index + 1))
				return ligature;
		}
		return null;
	}

	public override void c_19bbef13(c_lh reader)
	{
		ushort count = reader.c_3d465abd();
		ligatureOffsets = new ushort[count];
		for (int i = 0; i < count; i++) ligatureOffsets[i] = reader.c_3d465abd();
	}

	internal override void c_759a07c9(c_m writer)
	{
		writer.c_80961673((ushort)Ligatures.Length);
		for (int i = 0; i < Ligatures.Length; i++) Ligatures[i].c_759a07c9(writer);
	}

	internal override void c_bf28eea9(c_lh reader)
	{
		ushort count = reader.c_3d465abd();
		ligatures = new c_ly[count];
		for (int i = 0; i < count; i++)
		{
			c_ly ligature = new c_ly(FontSource);
			ligature.c_bf28eea9(reader);
			ligatures[i] = ligature;
		}
	}
}
/// <summary>
/// Base for lookup sub-tables. It builds the right subclass for a lookup type and reads coverage
/// tables relative to its own Offset.
/// </summary>
abstract class c_ma : c_t
{
  public abstract c_cs c_62d0edb8(c_cs p0);
  /// <summary>
  /// Supports only lookup types c_bd.a, c_bd.b and c_bd.d; any other type returns null. For c_bd.a
  /// a format value is read first and chooses the concrete class.
  /// </summary>
  private static c_ma CreateSubTable(c_li fontSource, ushort lookupType, c_lh reader)
	{
		c_ma subTable;
		// The position is taken before any read, so Offset marks the start of the sub-table.
		long position = reader.Position;
		switch ((c_bd) lookupType)
		{
		case c_bd.a:
			ushort format = reader.c_3d465abd();
			subTable = c_ud.c_8a934506(fontSource, format);
			break;
		case c_bd.b:
			subTable = new c_ua(fontSource);
			break;
		case c_bd.d:
			subTable = new c_ty(fontSource);
			break;
		default: return null;
		}
		subTable.Offset = position;
		return subTable;
	}

  /// <summary>
  /// c_8a15e6c7 parses the font data, while c_ba282792 below reads the compact form. Both return
  /// null for an unsupported type.
  /// </summary>
  internal static c_ma c_8a15e6c7(c_li fontSource, c_lh reader, ushort lookupType)
	{
		c_ma subTable = CreateSubTable(fontSource, lookupType, reader);
		if (subTable != null) subTable.c_19bbef13(reader);
		return subTable;
	}

  internal static c_ma c_ba282792(c_li fontSource, c_lh reader, ushort lookupType)
	{
		c_ma subTable = CreateSubTable(fontSource, lookupType, reader);
		if (subTable != null) subTable.c_bf28eea9(reader);
    return subTable;
	}

	public c_ma(c_li fontSource) : base(fontSource) {}

	protected c_ln c_a91dbb97(c_lh reader, ushort offset)
	{
		reader.c_ca2c603();
		reader.c_8ae6c17e(Offset + offset, System.IO.SeekOrigin.Begin);
		c_ln coverage = c_ln.c_673caffc(FontSource, reader);
		reader.c_56f4e565();
		return coverage;
	}
}
/// <summary>
/// Ligature substitution: replaces a covered glyph followed by the right components with one
/// ligature glyph. Coverage and ligature sets are read lazily.
/// </summary>
class c_ty : c_ma
{
	ushort coverageOffset;
	ushort[] ligatureSetOffsets;
	c_lz[] ligatureSets;
	c_ln coverage;

	public c_ty(c_li fontSource) : base(fontSource) { }

	public c_ln Coverage
	{
		get
		{
			if (coverage == null) coverage = c_a91dbb97(Reader, coverageOffset);
			return coverage;
		}
	}

	public c_lz[] LigatureSets
	{
		get
		{
			if (ligatureSets == null)
			{
				ligatureSets = new c_lz[ligatureSetOffsets.Length];
				for (int i = 0; i < ligatureSets.Length; i++)
					ligatureSets[i] = ReadLigatureSet(Reader, ligatureSetOffsets[i]);
			}
			return ligatureSets;
		}
	}

	private c_lz ReadLigatureSet(c_lh reader, ushort offset)
	{
		reader.c_ca2c603();
		long position = Offset + offset;
		reader.c_8ae6c17e(position, System.IO.SeekOrigin.Begin);
		c_lz ligatureSet = new c_lz(FontSource);
		ligatureSet.c_19bbef13(reader);
		// Offset is set after parsing, which is why the ligature set's own lazy ligature reads are
		// relative to it.
		ligatureSet.Offset = position;
		reader.c_56f4e565();
		return ligatureSet;
	}

	/// <summary>
	/// Builds a new run. Glyphs not covered, or whose coverage index has no set, are copied
	/// unchanged. Example: in run [A,B,C], A has coverage 0, and set 0 holds ligature L with
	/// component [B]. L is emitted, i skips B, and the result is [L,C].
	/// </summary>
	public override c_cs c_62d0edb8(c_cs glyphs)
	{
		c_cs result = new c_cs(glyphs.Count);
		for (int i = 0; i < glyphs.Count; i++)
		{
			int coverageIndex = Coverage.c_2a383cb0(glyphs[i].GlyphId);
			if (coverageIndex < 0 || coverageIndex >= LigatureSets.Length)
			{
				result.c_c2a74cd5(glyphs[i]);
				continue;
			}

			c_ly ligature = LigatureSets[coverageIndex].c_25e9878f(glyphs, i);
			if (ligature != null)
			{
				result.c_c2a74cd5(ligature.LigatureGlyphId);
				// Skips the matched components; the loop's own increment then moves past the last
				// of them.
				i += ligature.Length;
			}
			else
				result.c_c2a74cd5(glyphs[i]);
		}
		return result;
	}

	public override void c_19bbef13(c_lh reader)
	{
		// The leading value skipped here is read separately for type c_bd.a in CreateSubTable.
		reader.c_3d465abd();
		coverageOffset = reader.c_3d465abd();
		var count = reader.c_3d465abd();
		ligatureSetOffsets = new ushort[count];
		for (int i = 0; i < count; i++) ligatureSetOffsets[i] = reader.c_3d465abd();
	}

	internal override void c_759a07c9(c_m writer)
	{
		Coverage.c_759a07c9(writer);
		writer.c_80961673((ushort)LigatureSets.Length);
		foreach (var ligatureSet in LigatureSets) ligatureSet.c_759a07c9(writer);
	}

	internal override void c_bf28eea9(c_lh reader)
	{
		// The compact form stores the coverage inline, followed by the set count and each set.
		coverage = c_ln.c_7553ed0d(FontSource, reader);
		var count = reader.c_3d465abd();
		ligatureSets = new c_lz[count];
		for (int i = 0; i < count; i++)
		{
			c_lz ligatureSet = new c_lz(FontSource);
			ligatureSet.c_bf28eea9(reader);
			ligatureSets[i] = ligatureSet;
		}
	}
}
/// <summary>
/// One lookup: its type, flags and sub-tables. Sub-tables are parsed lazily from offsets relative
/// to this lookup's Offset.
/// </summary>
class c_mb : c_t
{
	ushort[] subTableOffsets;
	c_ma[] subTables;
	ushort type;
	ushort flags;

	/// <summary>
	/// Only these three lookup types are built; c_mc skips every other type.
	/// </summary>
	internal static bool c_377343e9(ushort lookupType)
	{
		switch ((c_bd) lookupType)
		{
		case c_bd.a:
		case c_bd.b:
		case c_bd.d:
			return true;
		default: return false;
		}
	}

	public c_mb(c_li fontSource, ushort lookupType) : base(fontSource)
	{
		Type = lookupType;
	}

	public ushort Type { get { return type; } private set { type = value; } }
	public ushort Flags { get { return flags; } private set { flags = value; } }

	public System.Collections.Generic.IEnumerable<c_ma> SubTables
	{
		get
		{
			if (subTables == null)
			{
				subTables = new c_ma[subTableOffsets.Length];
				for (int i = 0; i < subTableOffsets.Length; i++)
					subTables[i] = ReadSubTable(Reader, subTableOffsets[i]);
			}
			return subTables;
		}
	}

	private c_ma ReadSubTable(c_lh reader, ushort offset)
	{
		reader.c_ca2c603();
		long position = Offset + offset;
		reader.c_8ae6c17e(position, System.IO.SeekOrigin.Begin);
		c_ma subTable = c_ma.c_8a15e6c7(FontSource, reader, Type);
		subTable.Offset = position;
		reader.c_56f4e565();
		return subTable;
	}

	/// <summary>
	/// Chains the sub-tables in stored order; each one works on the run the previous one produced.
	/// </summary>
	public c_cs c_62d0edb8(c_cs glyphs)
	{
		c_cs result = glyphs;
		foreach (var subTable in SubTables)
			result = subTable.c_62d0edb8(result);
		return result;
	}

	public override void c_19bbef13(c_lh reader)
	{
		Flags = reader.c_3d465abd();
		var count = reader.c_3d465abd();
		subTableOffsets = new ushort[count];
		for (int i = 0; i < count; i++) subTableOffsets[i] = reader.c_3d465abd();
	}

	internal override void c_759a07c9(c_m writer)
	{
		writer.c_80961673(Type);
		writer.c_80961673(Flags);
		// An instance read from the compact form has no offsets, so the count comes from the
		// sub-tables read there.
		writer.c_80961673((ushort)(subTableOffsets != null ? subTableOffsets.Length : subTables.Length));

		foreach (var subTable in SubTables)
			subTable.c_759a07c9(writer);
	}

	internal override void c_bf28eea9(c_lh reader)
	{
		Flags = reader.c_3d465abd();
		var count = reader.c_3d465abd();
		subTables = new c_ma[count];
		for (int i = 0; i < count; i++)
		{
			c_ma subTable = c_ma.c_ba282792(FontSource, reader, Type);
			subTables[i] = subTable;
		}
	}
}
/// <summary>
/// The list of lookups, indexed by lookup index. Each lookup is parsed on first request.
/// </summary>
class c_mc : c_t
{
	ushort[] lookupOffsets;
	c_mb[] lookups;

	public c_mc(c_li fontSource) : base(fontSource) { }

	private c_mb ReadLookup(c_lh reader, ushort offset)
	{
		reader.c_ca2c603();
		long position = Offset + offset;
		reader.c_8ae6c17e(position, System.IO.SeekOrigin.Begin);
		ushort lookupType = reader.c_3d465abd();
		// An unsupported type returns null.
		if (!c_mb.c_377343e9(lookupType))
		{
			reader.c_56f4e565();
			return null;
		}
		c_mb lookup = new c_mb(FontSource, lookupType);
		lookup.Offset = position;
		lookup.c_19bbef13(reader);
		reader.c_56f4e565();
		return lookup;
	}

	/// <summary>
	/// Returns null for an out-of-range index or before parsing. A null result is not kept, so an
	/// unsupported lookup is read again on each call.
	/// </summary>
	public c_mb c_f027c8a0(ushort index)
	{
		if (lookups == null || index >= lookups.Length) return null;
		if (lookups[index] == null && lookupOffsets != null && index < lookupOffsets.Length)
			lookups[index] = ReadLookup(Reader, lookupOffsets[index]);

		return lookups[index];
	}

	public override void c_19bbef13(c_lh reader)
	{
		ushort count = reader.c_3d465abd();
		lookupOffsets = new ushort[count];
		lookups = new c_mb[count];
		for (int i = 0; i < count; i++) lookupOffsets[i] = reader.c_3d465abd();
	}

	/// <summary>
	/// A slot with no lookup is written as the marker c_bq.oc. Each present lookup begins with its
	/// Type, which c_bf28eea9 reads as the slot's type.
	/// </summary>
	internal override void c_759a07c9(c_m writer)
	{
		writer.c_80961673((ushort)lookups.Length);
		for (ushort i = 0; i < lookups.Length; i++)
		{
			c_mb lookup = c_f027c8a0(i);
			if (lookup == null)
				writer.c_80961673(c_bq.oc);
			else
				lookup.c_759a07c9(writer);
		}
	}

	internal override void c_bf28eea9(c_lh reader)
	{
		ushort count = reader.c_3d465abd();
		lookups = new c_mb[count];
		for (int i = 0; i < count; i++)
		{
			ushort lookupType = reader.c_3d465abd();
			// Marker slots stay null, matching the unsupported slots from parsing.
			if (lookupType != c_bq.oc)
			{
				c_mb lookup = new c_mb(FontSource, lookupType);
				lookup.c_bf28eea9(reader);
				lookups[i] = lookup;
			}
		}
	}
}
/// <summary>
/// Reads a version value and the glyph count.
/// </summary>
class c_tz : c_lj
{
	float version;
	ushort numGlyphs;

	public c_tz(c_li fontSource) : base(fontSource) { }

	internal override uint Tag { get { return c_bq.e; } }

	public float Version { get { return version; } private set { version = value; } }
	public ushort NumGlyphs { get { return numGlyphs; } private set { numGlyphs = value; } }

	public override void c_19bbef13(c_lh reader)
	{
		Version = reader.c_de41a1b2();
		NumGlyphs = reader.c_3d465abd();
	}
}


/// <summary>
/// Multiple substitution: each covered glyph is replaced by the glyph sequence at its coverage
/// index. Coverage and sequences are read lazily.
/// </summary>
class c_ua : c_ma
{
	ushort coverageOffset;
	ushort[] sequenceOffsets;
	c_ln coverage;
	c_bi[] sequences;

	public c_ua(c_li fontSource) : base(fontSource) { }

	protected c_ln Coverage
	{
		get
		{
			if (coverage == null) coverage = c_a91dbb97(Reader, coverageOffset);
			return coverage;
		}
	}

	protected c_bi[] Sequences
	{
		get
		{
			if (sequences == null)
			{
				sequences = new c_bi[sequenceOffsets.Length];
				for (int i = 0; i < sequences.Length; i++)
					sequences[i] = ReadSequence(Reader, sequenceOffsets[i]);
			}
			return sequences;
		}
	}

	private c_bi ReadSequence(c_lh reader, ushort offset)
	{
		reader.c_ca2c603();
		reader.c_8ae6c17e(Offset + offset, System.IO.SeekOrigin.Begin);
		c_bi sequence = new c_bi();
		sequence.c_19bbef13(reader);
		reader.c_56f4e565();
		return sequence;
	}

	/// <summary>
	/// Uncovered glyphs are copied as they are. A covered glyph is replaced by all of its
	/// substitutes, so the run can grow.
	/// </summary>
	public override c_cs c_62d0edb8(c_cs glyphs)
	{
		c_cs result = new c_cs(glyphs.Count);
		for (int i = 0; i < glyphs.Count; i++)
		{
			var coverageIndex = Coverage.c_2a383cb0(glyphs[i].GlyphId);
			if (coverageIndex < 0 || coverageIndex >= Sequences.Length)
			{
				result.c_c2a74cd5(glyphs[i]);
				continue;
			}

			result.c_a21b74b3(Sequences[coverageIndex].Subsitutes);
		}
		return result;
	}

	public override void c_19bbef13(c_lh reader)
	{
		reader.c_3d465abd();
		coverageOffset = reader.c_3d465abd();
		var count = reader.c_3d465abd();
		sequenceOffsets = new ushort[count];
		for (int i = 0; i < count; i++) sequenceOffsets[i] = reader.c_3d465abd();
	}

	internal override void c_759a07c9(c_m writer)
	{
		Coverage.c_759a07c9(writer);
		writer.c_80961673((ushort)Sequences.Length);
		for (int i = 0; i < Sequences.Length; i++) Sequences[i].c_759a07c9(writer);
	}

	/// <summary>
	/// The compact form stores the coverage inline, followed by the sequence count and each
	/// sequence.
	/// </summary>
	internal override void c_bf28eea9(c_lh reader)
	{
		coverage = c_ln.c_7553ed0d(FontSource, reader);
		var count = reader.c_3d465abd();
    sequences = new c_bi[count];
    for (int i = 0; i < count; i++)
    {
      c_bi sequence = new c_bi();
      sequence.c_bf28eea9(reader);
      sequences[i] = sequence;
    }
	}
}
/// <summary>
/// Base for the two naming table formats. It adds an abstract string lookup keyed by two ushorts
/// and a FontFamily value.
/// </summary>
abstract class c_ub : c_lj
{
  internal abstract string c_cdba1c7a(ushort p0, ushort p1);
	/// <summary>
	/// Reads the format and builds c_xe for 0 or c_xf for 1; any other format returns null. The
	/// format is already consumed when the table's own parser starts.
	/// </summary>
	internal static c_ub c_faa1b9d4(c_li fontSource, c_lh reader)
	{
		ushort format = reader.c_3d465abd();
		c_ub table = null;
		switch (format)
		{
		case 0:
			table = new c_xe(fontSource);
			break;
		case 1:
			table = new c_xf(fontSource);
			break;
		default: return null;
		}

		table.c_19bbef13(reader);
		return table;
	}

	public c_ub(c_li fontSource) : base(fontSource) { }

	internal override uint Tag { get { return c_bq.l; } }

  public abstract string FontFamily { get; }
}
