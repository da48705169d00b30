/*
 * Reads parts of a TrueType/OpenType font from a shared FontReader and, for some of them, writes a
 * compact form with FontWriter that the matching Load methods read back. Table-level objects (the
 * collection header, loca, kern) read offset lists or subtables. Several classes wait to build
 * their children until a property is first read; they then seek to stored offsets and restore the
 * reader position afterwards. Glyph classes turn outline data into arrays of contour points, and a
 * composite glyph gathers other glyphs' contours through the font source. Substitution and kerning
 * classes answer per-glyph lookups from the decoded data.
 */
namespace ComponentPro.PdfInspector {
/// <summary>
/// Single substitution where each covered glyph maps, by its coverage index, to an entry in a
/// parallel array of replacement glyph ids.
/// </summary>
internal class SingleSubstitutionFormat2 : SingleSubstitution {
    /// <summary>
    /// Replacement glyph ids indexed by coverage index, filled by Read or Load; Apply needs one of
    /// them to have run first.
    /// </summary>
    private ushort[] substitutes;
    public SingleSubstitutionFormat2(FontSource fontSource) : base(fontSource) {
    }
    /// <summary>
    /// Builds a new list of the same length; the input list is left unchanged. Example: if glyph 40
    /// has coverage index 2 and substitutes[2] is 77, then 40 becomes 77 and every uncovered glyph
    /// is copied as it is.
    /// </summary>
    public override GlyphList Apply(GlyphList glyphs) {
        GlyphList result = new GlyphList(glyphs.Count);
        for (int i = 0; i < glyphs.Count; i++) {
            int coverageIndex = Coverage.GetCoverageIndex(glyphs[i].GlyphId);
            // A negative index means the glyph is not covered, and an index past the array means
            // the font lists fewer substitutes than covered glyphs; in both cases the original
            // glyph is kept.
            if (coverageIndex < 0 || coverageIndex >= substitutes.Length) {
                result.Add(glyphs[i]);
            } else {
                result.Add(substitutes[coverageIndex]);
            }
        }
        return result;
    }
    /// <summary>
    /// Font-file layout: the base data (which includes coverage) comes first, then a 16-bit count
    /// and that many 16-bit glyph ids.
    /// </summary>
    public override void Read(FontReader reader) {
        base.Read(reader);
        ushort count = reader.ReadUInt16();
        substitutes = new ushort[(int)count];
        for (int i = 0; i < count; i++) {
            substitutes[i] = reader.ReadUInt16();
        }
    }
    /// <summary>
    /// Writes a leading 2 before the base data, but Load starts straight with base.Load, so
    /// whatever reads this output has to consume that 2 before calling Load.
    /// </summary>
    internal override void Save(FontWriter writer) {
        writer.WriteUInt16(2);
        base.Save(writer);
        writer.WriteUInt16((ushort)substitutes.Length);
        for (int i = 0; i < substitutes.Length; i++) {
            writer.WriteUInt16(substitutes[i]);
        }
    }
    /// <summary>
    /// Reads the form written by Save, after the leading 2, in the same order: base data, count,
    /// ids.
    /// </summary>
    internal override void Load(FontReader reader) {
        base.Load(reader);
        ushort count = reader.ReadUInt16();
        substitutes = new ushort[(int)count];
        for (int i = 0; i < count; i++) {
            substitutes[i] = reader.ReadUInt16();
        }
    }
}
/// <summary>
/// One contextual rule: the glyphs that must follow a first glyph, plus the lookup records that
/// apply when the rule matches.
/// </summary>
internal class SubRule : FontObject {
    /// <summary>
    /// Holds glyphCount minus one ids, because the first input glyph is not stored in the rule
    /// itself.
    /// </summary>
    private ushort[] inputGlyphs;
    private SubstitutionLookupRecord[] lookupRecords;
    public SubRule(FontSource fontSource) : base(fontSource) {
    }
    /// <summary>
    /// Compares the stored ids with the glyphs after index, not with the glyph at index. Example:
    /// with two stored ids and index 4, glyphs 5 and 6 must match, so Count must be at least 7.
    /// </summary>
    public bool Matches(GlyphList glyphs, int index) {
        // Rejects a negative index and any rule whose tail would run past the end of the list;
        // this keeps glyphs[index + i + 1] in range.
        if (index < 0 || index + inputGlyphs.Length >= glyphs.Count) {
            return false;
        }
        for (int i = 0; i < inputGlyphs.Length; i++) {
            if (glyphs[index + i + 1].GlyphId != inputGlyphs[i]) {
                return false;
            }
        }
        return true;
    }
    public override void Read(FontReader reader) {
        ushort glyphCount = reader.ReadUInt16();
        ushort recordCount = reader.ReadUInt16();
        // Max guards a glyphCount of 0, which would otherwise give a negative array size; the
        // array is then empty.
        inputGlyphs = new ushort[System.Math.Max(0, glyphCount - 1)];
        lookupRecords = new SubstitutionLookupRecord[(int)recordCount];
        for (int i = 0; i < inputGlyphs.Length; i++) {
            inputGlyphs[i] = reader.ReadUInt16();
        }
        // Lookup records come after all input glyph ids in the stream, so this loop must follow
        // the glyph loop.
        for (int i = 0; i < recordCount; i++) {
            lookupRecords[i] = new SubstitutionLookupRecord(FontSource);
            lookupRecords[i].Read(reader);
        }
    }
}
/// <summary>
/// Set of SubRule objects stored as 16-bit offsets measured from this set's own Offset.
/// </summary>
internal class SubRuleSet : FontObject {
    private ushort[] subRuleOffsets;
    private SubRule[] subRules;
    public SubRuleSet(FontSource fontSource) : base(fontSource) {
    }
    /// <summary>
    /// Reads every rule on the first access and caches it. Read must have filled subRuleOffsets
    /// before this, or the Length access fails.
    /// </summary>
    public SubRule[] SubRules {
        get {
            if (subRules == null) {
                subRules = new SubRule[subRuleOffsets.Length];
                for (int i = 0; i < subRules.Length; i++) {
                    subRules[i] = ReadSubRule(Reader, subRuleOffsets[i]);
                }
            }
            return subRules;
        }
    }
    /// <summary>
    /// Saves the reader position, seeks to the rule, reads it, and restores the position, so the
    /// caller's place in the stream is unchanged.
    /// </summary>
    private SubRule ReadSubRule(FontReader reader, ushort offset) {
        reader.PushPosition();
        // The offset is relative to this set. Example: a set at 1000 with a rule offset of 12
        // reads the rule at 1012, which is also stored as the rule's Offset.
        long position = Offset + offset;
        reader.Seek(position, System.IO.SeekOrigin.Begin);
        SubRule rule = new SubRule(FontSource);
        rule.Read(reader);
        rule.Offset = position;
        reader.PopPosition();
        return rule;
    }
    /// <summary>
    /// Reads only the offset list; the rules themselves are read later through SubRules.
    /// </summary>
    public override void Read(FontReader reader) {
        ushort count = reader.ReadUInt16();
        subRuleOffsets = new ushort[(int)count];
        for (int i = 0; i < count; i++) {
            subRuleOffsets[i] = reader.ReadUInt16();
        }
    }
}
/// <summary>
/// Header of a font collection: a list of absolute offsets, each the start of one TrueTypeFont in
/// the same file.
/// </summary>
internal class FontCollection {
    private readonly FontFile file;
    private uint[] fontOffsets;
    private FontSource[] fonts;
    /// <summary>
    /// Seeks from the beginning of the stream because collection offsets are absolute, then
    /// restores the position so the header walk is not disturbed.
    /// </summary>
    private static TrueTypeFont ReadFont(FontReader reader, uint offset) {
        reader.PushPosition();
        reader.Seek(offset, System.IO.SeekOrigin.Begin);
        TrueTypeFont font = new TrueTypeFont(reader);
        reader.PopPosition();
        return font;
    }
    public FontCollection(FontFile file) {
        this.file = file;
    }
    protected FontReader Reader {
        get {
            return file.Reader;
        }
    }
    /// <summary>
    /// Builds a TrueTypeFont for each offset on first access and caches the array; Read must have
    /// run first.
    /// </summary>
    public FontSource[] Fonts {
        get {
            if (fonts == null) {
                fonts = new FontSource[fontOffsets.Length];
                for (int i = 0; i < fontOffsets.Length; i++) {
                    fonts[i] = ReadFont(Reader, fontOffsets[i]);
                }
            }
            return fonts;
        }
    }
    public void Read(FontReader reader) {
        // Reads past a 32-bit value and a fixed-point value that precede the font count; neither
        // is kept.
        reader.ReadUInt32();
        reader.ReadFixed();
        uint count = reader.ReadUInt32();
        fontOffsets = new uint[(long)count];
        for (int i = 0; i < (long)(ulong)count; i++) {
            fontOffsets[i] = reader.ReadUInt32();
        }
    }
}
/// <summary>
/// Glyph made of other glyphs; its contours are the components' contours with each point passed
/// through the component's transform.
/// </summary>
internal class CompositeGlyph : Glyph {
    /// <summary>
    /// ThreadStatic gives each thread its own set of glyph indices being read. A field initializer
    /// would run on one thread only, so Read creates the set lazily.
    /// </summary>
    [System.ThreadStatic]
    private static System.Collections.Generic.HashSet<ushort> glyphsInProgress;
    private readonly ushort glyphIndex;
    private System.Collections.Generic.List<OutlinePoint[]> contours;
    /// <summary>
    /// Keeps the point's flags and replaces only its coordinates with the matrix's c_65aaba64
    /// result.
    /// </summary>
    private static OutlinePoint TransformPoint(TransformMatrix matrix, OutlinePoint point) {
        OutlinePoint result = new OutlinePoint(point.Flags);
        result.Point = matrix.c_65aaba64(point.Point);
        return result;
    }
    public CompositeGlyph(FontSource fontSource, ushort glyphIndex) : base(fontSource, glyphIndex) {
        this.glyphIndex = glyphIndex;
    }
    internal override System.Collections.Generic.IEnumerable<OutlinePoint[]> Contours {
        get {
            return contours;
        }
    }
    /// <summary>
    /// A component whose index is already in the set is skipped, so a glyph that refers back to one
    /// still being read on this thread adds no contours and is not fetched again.
    /// </summary>
    private void AddComponent(GlyphComponent component) {
        if (glyphsInProgress.Contains(component.GlyphIndex)) {
            return;
        }
        Glyph glyph = FontSource.GetGlyph(component.GlyphIndex);
        // A component that the font source cannot resolve adds nothing rather than failing the
        // whole glyph.
        if (glyph == null) {
            return;
        }
        foreach (OutlinePoint[] contour in glyph.Contours) {
            OutlinePoint[] transformed = new OutlinePoint[contour.Length];
            for (int i = 0; i < contour.Length; i++) {
                transformed[i] = TransformPoint(component.Transform, contour[i]);
            }
            contours.Add(transformed);
        }
    }
    /// <summary>
    /// Reads components one after another until c_4fb4f9d(5) on the last component returns false,
    /// appending each component's transformed contours.
    /// </summary>
    public override void Read(FontReader reader) {
        contours = new System.Collections.Generic.List<OutlinePoint[]>();
        if (glyphsInProgress == null) {
            glyphsInProgress = new System.Collections.Generic.HashSet<ushort>();
        }
        // Add returns false if this index is already being read on this thread. Only the call that
        // added the index removes it in finally, so a nested call never clears the outer call's
        // entry.
        bool added = glyphsInProgress.Add(glyphIndex);
        try {
            GlyphComponent component = null;
            do {
                component = new GlyphComponent();
                component.c_19bbef13(reader);
                AddComponent(component);
            } while (component.c_4fb4f9d(5));
        } finally {
            if (added) {
                glyphsInProgress.Remove(glyphIndex);
            }
        }
    }
}
/// <summary>
/// Glyph location table: an offset for each glyph plus one closing entry, so each glyph's length is
/// the gap to the next offset.
/// </summary>
internal class LocaTable : FontTable {
    private uint[] offsets;
    public LocaTable(TrueTypeFont font) : base(font) {
    }
    internal override uint Tag {
        get {
            return TableTags.Loca;
        }
    }
    /// <summary>
    /// Returns -1 when the table is not read, when the index is out of range, or when the glyph has
    /// no outline data. Example: offsets[5]=100 and offsets[6]=100 give -1 for glyph 5.
    /// </summary>
    public long GetGlyphOffset(ushort glyphIndex) {
        if (offsets == null || glyphIndex >= offsets.Length || glyphIndex < offsets.Length - 1 && offsets[glyphIndex + 1] == offsets[(int)glyphIndex]) {
            return -1L;
        }
        return offsets[(int)glyphIndex];
    }
    public override void Read(FontReader reader) {
        // GlyphCount + 1 entries, because the closing entry marks the end of the last glyph.
        offsets = new uint[FontSource.GlyphCount + 1];
        for (int i = 0; i < offsets.Length; i++) {
            if (FontSource.Head.IndexToLocFormat == 0) {
                // When IndexToLocFormat is 0 the stored values are halved 16-bit offsets. Example:
                // a stored 50 means byte offset 100.
                offsets[i] = 2u * reader.ReadUInt16();
            } else {
                offsets[i] = reader.ReadUInt32();
            }
        }
    }
}
/// <summary>
/// Glyph built directly from outline points, split into contours by end-point indices.
/// </summary>
internal class SimpleGlyph : Glyph {
    private System.Collections.Generic.List<OutlinePoint[]> contours;
    private static bool IsXShort(byte[] flags, int index) {
        return c_hb.c_134fbefe(flags[index], 1);
    }
    private static bool IsYShort(byte[] flags, int index) {
        return c_hb.c_134fbefe(flags[index], 2);
    }
    private static bool IsRepeat(byte[] flags, int index) {
        return c_hb.c_134fbefe(flags[index], 3);
    }
    private static bool IsXSameOrPositive(byte[] flags, int index) {
        return c_hb.c_134fbefe(flags[index], 4);
    }
    private static bool IsYSameOrPositive(byte[] flags, int index) {
        return c_hb.c_134fbefe(flags[index], 5);
    }
    public SimpleGlyph(FontSource fontSource, ushort glyphIndex) : base(fontSource, glyphIndex) {
    }
    internal override System.Collections.Generic.IEnumerable<OutlinePoint[]> Contours {
        get {
            return contours;
        }
    }
    /// <summary>
    /// Reads in stream order: end points, instructions, flags, x deltas, y deltas. Each step
    /// depends on the counts found in the step before it.
    /// </summary>
    public override void Read(FontReader reader) {
        // A glyph with no positive contour count gets an empty contour list and reads nothing
        // more.
        if (NumberOfContours <= 0) {
            contours = new System.Collections.Generic.List<OutlinePoint[]>();
            return;
        }
        ushort[] endPoints = new ushort[(int)NumberOfContours];
        for (int i = 0; i < NumberOfContours; i++) {
            endPoints[i] = reader.ReadUInt16();
        }
        // End points must strictly increase; otherwise the contour sizes below would be zero or
        // negative, so the glyph is treated as empty.
        for (int i = 1; i < endPoints.Length; i++) {
            if (endPoints[i] <= endPoints[i - 1]) {
                contours = new System.Collections.Generic.List<OutlinePoint[]>();
                return;
            }
        }
        // The last end point fixes the point count. Example: end points [3, 7] give 8 points.
        int pointCount = endPoints[NumberOfContours - 1] + 1;
        ushort instructionLength = reader.ReadUInt16();
        byte[] instructions = new byte[(int)instructionLength];
        // The instruction bytes are read so the stream moves past them to the flags.
        for (int i = 0; i < instructionLength; i++) {
            instructions[i] = reader.ReadByte();
        }
        byte[] flags = new byte[pointCount];
        for (int i = 0; i < pointCount; i++) {
            flags[i] = reader.ReadByte();
            // A repeat flag is followed by a count byte; the same flag is copied to that many
            // following points.
            if (IsRepeat(flags, i)) {
                byte flag = flags[i];
                byte repeatCount = reader.ReadByte();
                // The i < pointCount - 1 bound keeps a count that is too large from writing past
                // the flags array; the extra repeats are ignored.
                for (int r = 0; r < repeatCount && i < pointCount - 1; r++) {
                    i++;
                    flags[i] = flag;
                }
            }
        }
        // Coordinates are stored as deltas, so each point starts from the previous point's value
        // and then adds its own delta.
        int[] xs = new int[pointCount];
        for (int i = 0; i < pointCount; i++) {
            if (i > 0) {
                xs[i] = xs[i - 1];
            }
            // A short delta is an unsigned byte whose sign comes from IsXSameOrPositive. Example:
            // previous 100 with byte 20 gives 120 when that flag is true and 80 when it is false.
            if (IsXShort(flags, i)) {
                int delta = reader.ReadByte();
                if (!IsXSameOrPositive(flags, i)) {
                    delta = -delta;
                }
                xs[i] += delta;
            } else if (!IsXSameOrPositive(flags, i)) {
                xs[i] += reader.ReadInt16();
            }
        }
        int[] ys = new int[pointCount];
        for (int i = 0; i < pointCount; i++) {
            if (i > 0) {
                ys[i] = ys[i - 1];
            }
            if (IsYShort(flags, i)) {
                int delta = reader.ReadByte();
                if (!IsYSameOrPositive(flags, i)) {
                    delta = -delta;
                }
                ys[i] += delta;
            } else if (!IsYSameOrPositive(flags, i)) {
                ys[i] += reader.ReadInt16();
            }
        }
        // Splits the points into contours, starting a new array each time an end-point index is
        // reached.
        contours = new System.Collections.Generic.List<OutlinePoint[]>();
        int contourIndex = 0;
        int pointIndex = 0;
        // The first contour holds points 0 through endPoints[0]. Example: [3, 7] gives 4 points
        // here.
        OutlinePoint[] contour = new OutlinePoint[endPoints[0] + 1];
        contours.Add(contour);
        for (int i = 0; i < pointCount; i++) {
            contour[pointIndex++] = new OutlinePoint((double)xs[i], (double)ys[i], flags[i]);
            if (i == endPoints[contourIndex]) {
                // After the last contour is filled the method returns, so no empty trailing array
                // is added.
                if (contourIndex == endPoints.Length - 1) {
                    return;
                }
                contourIndex++;
                // Later contours hold the points after the previous end point. Example: [3, 7]
                // gives 7 - 3 = 4 points.
                contour = new OutlinePoint[endPoints[contourIndex] - endPoints[contourIndex - 1]];
                contours.Add(contour);
                pointIndex = 0;
            }
        }
    }
}
/// <summary>
/// Base for kern subtables; the coverage word holds both the flag bits tested here and the subtable
/// format.
/// </summary>
internal abstract class KerningSubtable : FontObject {
    private ushort coverage;
    public abstract short GetKerning(ushort left, ushort right);
    /// <summary>
    /// Reads a font-file subtable header: a skipped 16-bit value, the byte length, and coverage.
    /// Only format 0 is built; any other format returns null.
    /// </summary>
    internal static KerningSubtable ReadSubtable(FontSource fontSource, FontReader reader) {
        long start = reader.Position;
        reader.ReadUInt16();
        ushort length = reader.ReadUInt16();
        ushort coverage = reader.ReadUInt16();
        // BitConverter follows the platform byte order, and on a little-endian platform index 1 is
        // the high byte. Example: coverage 0x0001 is format 0 and is kept, while 0x0201 is format
        // 2 and returns null.
        byte format = System.BitConverter.GetBytes(coverage)[1];
        if (format != 0) {
            // Jumps to start + length so the next subtable header is read from the right place
            // even though this one's body was not parsed.
            reader.Seek(start + length, System.IO.SeekOrigin.Begin);
            return null;
        }
        KerningSubtable subtable = new KerningSubtableFormat0(fontSource);
        subtable.Coverage = coverage;
        subtable.Read(reader);
        return subtable;
    }
    /// <summary>
    /// Reads the compact form written by Save, which starts directly with coverage and has no
    /// version or length.
    /// </summary>
    internal static KerningSubtable LoadSubtable(FontSource fontSource, FontReader reader) {
        ushort coverage = reader.ReadUInt16();
        byte format = System.BitConverter.GetBytes(coverage)[1];
        if (format != 0) {
            return null;
        }
        KerningSubtable subtable = new KerningSubtableFormat0(fontSource);
        subtable.Coverage = coverage;
        subtable.Load(reader);
        return subtable;
    }
    public KerningSubtable(FontSource fontSource) : base(fontSource) {
    }
    public ushort Coverage {
        get {
            return coverage;
        }
        private set {
            coverage = value;
        }
    }
    public bool IsHorizontal {
        get {
            return IsBitSet(0);
        }
    }
    public bool HasMinimumValues {
        get {
            return IsBitSet(1);
        }
    }
    public bool IsCrossStream {
        get {
            return IsBitSet(2);
        }
    }
    public bool Override {
        get {
            return IsBitSet(3);
        }
    }
    /// <summary>
    /// Flag bits 0 to 3 of coverage drive the properties above, which KernTable uses to choose how
    /// each value is combined.
    /// </summary>
    private bool IsBitSet(byte bit) {
        return c_hb.c_134fbefe(Coverage, bit);
    }
    /// <summary>
    /// Writes only coverage; subclasses append their own data after it.
    /// </summary>
    internal override void Save(FontWriter writer) {
        writer.WriteUInt16(Coverage);
    }
}
/// <summary>
/// Format-0 subtable holding kerning values for individual glyph pairs, grouped by left glyph for
/// lookup.
/// </summary>
internal class KerningSubtableFormat0 : KerningSubtable {
    private System.Collections.Generic.Dictionary<ushort, System.Collections.Generic.Dictionary<ushort, short>> pairs;
    public KerningSubtableFormat0(FontSource fontSource) : base(fontSource) {
    }
    /// <summary>
    /// A missing left or right glyph gives 0, so subtables without the pair still take part in
    /// KernTable's sums as zero.
    /// </summary>
    public override short GetKerning(ushort left, ushort right) {
        System.Collections.Generic.Dictionary<ushort, short> rightValues;
        if (!pairs.TryGetValue(left, out rightValues)) {
            return 0;
        }
        short value;
        if (!rightValues.TryGetValue(right, out value)) {
            return 0;
        }
        return value;
    }
    public override void Read(FontReader reader) {
        ushort pairCount = reader.ReadUInt16();
        pairs = new System.Collections.Generic.Dictionary<ushort, System.Collections.Generic.Dictionary<ushort, short>>((int)pairCount);
        // Three 16-bit fields after the pair count are skipped; lookups use the dictionary, not a
        // binary search.
        reader.ReadUInt16();
        reader.ReadUInt16();
        reader.ReadUInt16();
        for (int i = 0; i < pairCount; i++) {
            ushort left = reader.ReadUInt16();
            ushort right = reader.ReadUInt16();
            short value = reader.ReadInt16();
            System.Collections.Generic.Dictionary<ushort, short> rightValues;
            if (!pairs.TryGetValue(left, out rightValues)) {
                rightValues = new System.Collections.Generic.Dictionary<ushort, short>();
                pairs[left] = rightValues;
            }
            // If the same pair appears twice, the later value replaces the earlier one.
            rightValues[right] = value;
        }
    }
    /// <summary>
    /// Writes a grouped layout (left glyph, right count, then right/value pairs) instead of the
    /// flat font-file list, and Load reads it back in that layout; dictionary order does not matter
    /// to Load.
    /// </summary>
    internal override void Save(FontWriter writer) {
        base.Save(writer);
        writer.WriteUInt16((ushort)pairs.Count);
        foreach (ushort left in pairs.Keys) {
            System.Collections.Generic.Dictionary<ushort, short> rightValues = pairs[left];
            writer.WriteUInt16(left);
            writer.WriteUInt16((ushort)rightValues.Count);
            foreach (ushort right in rightValues.Keys) {
                writer.WriteUInt16(right);
                writer.WriteInt16(rightValues[right]);
            }
        }
    }
    internal override void Load(FontReader reader) {
        ushort leftCount = reader.ReadUInt16();
        pairs = new System.Collections.Generic.Dictionary<ushort, System.Collections.Generic.Dictionary<ushort, short>>((int)leftCount);
        for (int i = 0; i < leftCount; i++) {
            ushort left = reader.ReadUInt16();
            ushort rightCount = reader.ReadUInt16();
            System.Collections.Generic.Dictionary<ushort, short> rightValues = new System.Collections.Generic.Dictionary<ushort, short>((int)rightCount);
            for (int j = 0; j < rightCount; j++) {
                ushort right = reader.ReadUInt16();
                rightValues[right] = reader.ReadInt16();
            }
            pairs[left] = rightValues;
        }
    }
}
/// <summary>
/// Kerning table that combines all its subtables into a single horizontal and vertical adjustment
/// for each glyph pair.
/// </summary>
internal class KernTable : FontTable {
    private System.Collections.Generic.List<KerningSubtable> subtables;
    public KernTable(FontSource fontSource) : base(fontSource) {
    }
    internal override uint Tag {
        get {
            return TableTags.Kern;
        }
    }
    /// <summary>
    /// Plain subtables add to the running total, Override subtables replace it, and minimum
    /// subtables only record a floor. Example: horizontal tables giving 10 and -30 total -20; a
    /// horizontal minimum of -5 then raises it to -5.
    /// </summary>
    public KerningValue GetKerning(ushort left, ushort right) {
        double horizontal = 0d;
        double vertical = 0d;
        double horizontalCross = 0d;
        double verticalCross = 0d;
        System.Nullable<short> horizontalMinimum = null;
        System.Nullable<short> horizontalCrossMinimum = null;
        System.Nullable<short> verticalMinimum = null;
        System.Nullable<short> verticalCrossMinimum = null;
        foreach (KerningSubtable subtable in subtables) {
            short value = subtable.GetKerning(left, right);
            if (subtable.IsHorizontal) {
                // The minimum is taken from GetKerning, so a minimum subtable that lacks the pair
                // records a floor of 0.
                if (subtable.HasMinimumValues) {
                    if (subtable.IsCrossStream) {
                        horizontalCrossMinimum = value;
                    } else {
                        horizontalMinimum = value;
                    }
                } else if (subtable.IsCrossStream) {
                    if (subtable.Override) {
                        horizontalCross = value;
                    } else {
                        horizontalCross += value;
                    }
                } else if (subtable.Override) {
                    horizontal = value;
                } else {
                    horizontal += value;
                }
            } else if (subtable.HasMinimumValues) {
                if (subtable.IsCrossStream) {
                    verticalCrossMinimum = value;
                } else {
                    verticalMinimum = value;
                }
            } else if (subtable.IsCrossStream) {
                if (subtable.Override) {
                    verticalCross = value;
                } else {
                    verticalCross += value;
                }
            } else if (subtable.Override) {
                vertical = value;
            } else {
                vertical += value;
            }
        }
        // The floors are applied after every subtable has run, so the order of minimum subtables
        // relative to additive ones does not change the result.
        if (horizontalMinimum.HasValue && horizontalMinimum.Value > horizontal) {
            horizontal = horizontalMinimum.Value;
        }
        if (horizontalCrossMinimum.HasValue && horizontalCrossMinimum.Value > horizontalCross) {
            horizontalCross = horizontalCrossMinimum.Value;
        }
        if (verticalMinimum.HasValue && verticalMinimum.Value > vertical) {
            vertical = verticalMinimum.Value;
        }
        if (verticalCrossMinimum.HasValue && verticalCrossMinimum.Value > verticalCross) {
            verticalCross = verticalCrossMinimum.Value;
        }
        // In each Point, X holds the in-stream value and Y holds the cross-stream value.
        KerningValue result = new KerningValue();
        result.HorizontalKerning = new ComponentPro.Drawing.Point(horizontal, horizontalCross);
        result.VerticalKerning = new ComponentPro.Drawing.Point(vertical, verticalCross);
        return result;
    }
    /// <summary>
    /// Skips the table version and reads the subtable count. Subtables that are not format 0 come
    /// back null and are left out, so the list can be shorter than count.
    /// </summary>
    public override void Read(FontReader reader) {
        reader.ReadUInt16();
        ushort count = reader.ReadUInt16();
        subtables = new System.Collections.Generic.List<KerningSubtable>((int)count);
        for (int i = 0; i < count; i++) {
            KerningSubtable subtable = KerningSubtable.ReadSubtable(FontSource, reader);
            if (subtable != null) {
                subtables.Add(subtable);
            }
        }
    }
    /// <summary>
    /// A table that was never read or loaded writes a count of 0, so Load produces an empty list
    /// for it.
    /// </summary>
    internal override void Save(FontWriter writer) {
        if (subtables == null) {
            writer.WriteUInt16(0);
            return;
        }
        writer.WriteUInt16((ushort)subtables.Count);
        for (int i = 0; i < subtables.Count; i++) {
            subtables[i].Save(writer);
        }
    }
    /// <summary>
    /// Reads the count and then that many subtables in the compact layout written by Save.
    /// </summary>
    internal override void Load(FontReader reader) {
        ushort count = reader.ReadUInt16();
        subtables = new System.Collections.Generic.List<KerningSubtable>((int)count);
        if (count > 0) {
            for (int i = 0; i < count; i++) {
                subtables.Add(KerningSubtable.LoadSubtable(FontSource, reader));
            }
        }
    }
}
/// <summary>
/// Result holder for KernTable.GetKerning; each Point pairs an in-stream adjustment (X) with a
/// cross-stream adjustment (Y).
/// </summary>
internal class KerningValue {
    private ComponentPro.Drawing.Point horizontalKerning;
    private ComponentPro.Drawing.Point verticalKerning;
    public ComponentPro.Drawing.Point HorizontalKerning {
        get {
            return horizontalKerning;
        }
        set {
            horizontalKerning = value;
        }
    }
    public ComponentPro.Drawing.Point VerticalKerning {
        get {
            return verticalKerning;
        }
        set {
            verticalKerning = value;
        }
    }
    public KerningValue() {
    }
}
/// <summary>
/// One entry of the character-map directory: platform, encoding, and a 32-bit offset to the mapping
/// it describes.
/// </summary>
internal class EncodingRecord {
    private ushort platformId;
    private ushort encodingId;
    private uint offset;
    public ushort PlatformId {
        get {
            return platformId;
        }
        set {
            platformId = value;
        }
    }
    public ushort EncodingId {
        get {
            return encodingId;
        }
        set {
            encodingId = value;
        }
    }
    public uint Offset {
        get {
            return offset;
        }
        set {
            offset = value;
        }
    }
    public void Read(FontReader reader) {
        PlatformId = reader.ReadUInt16();
        EncodingId = reader.ReadUInt16();
        Offset = reader.ReadUInt32();
    }
    public EncodingRecord() {
    }
}
/// <summary>
/// Feature list entry: a 32-bit tag and a 16-bit offset to the feature's data.
/// </summary>
internal class FeatureRecord {
    private uint featureTag;
    private ushort featureOffset;
    public uint FeatureTag {
        get {
            return featureTag;
        }
        private set {
            featureTag = value;
        }
    }
    public ushort FeatureOffset {
        get {
            return featureOffset;
        }
        private set {
            featureOffset = value;
        }
    }
    public void Read(FontReader reader) {
        FeatureTag = reader.ReadUInt32();
        FeatureOffset = reader.ReadUInt16();
    }
    /// <summary>
    /// Shows the tag as text through TableTags.TagToString.
    /// </summary>
    public override string ToString() {
        return TableTags.TagToString(FeatureTag);
    }
    public FeatureRecord() {
    }
}
/// <summary>
/// Language-system entry: a 32-bit tag and a 32-bit value, read in that order.
/// </summary>
internal class LangSysRecord {
    private uint langSysTag;
    private uint langSys;
    public uint LangSysTag {
        get {
            return langSysTag;
        }
        private set {
            langSysTag = value;
        }
    }
    public uint LangSys {
        get {
            return langSys;
        }
        private set {
            langSys = value;
        }
    }
    public void Read(FontReader reader) {
        LangSysTag = reader.ReadUInt32();
        LangSys = reader.ReadUInt32();
    }
    public LangSysRecord() {
    }
}
/// <summary>
/// Advance width and left side bearing for one glyph; Save writes the two fields in the same order
/// as Read.
/// </summary>
internal class HorizontalMetric {
    private ushort advanceWidth;
    private short lsb;
    public ushort AdvanceWidth {
        get {
            return advanceWidth;
        }
        private set {
            advanceWidth = value;
        }
    }
    public short LSB {
        get {
            return lsb;
        }
        private set {
            lsb = value;
        }
    }
    public void Read(FontReader reader) {
        AdvanceWidth = reader.ReadUInt16();
        LSB = reader.ReadInt16();
    }
    public void Save(FontWriter writer) {
        writer.WriteUInt16(AdvanceWidth);
        writer.WriteInt16(LSB);
    }
    public HorizontalMetric() {
    }
}
/// <summary>
/// Naming table entry: five 16-bit identifiers and lengths followed by a string offset.
/// </summary>
internal class NameRecord {
    private ushort platformId;
    private ushort encodingId;
    private ushort languageId;
    private ushort nameId;
    private ushort length;
    private ushort offset;
    public ushort PlatformID {
        get {
            return platformId;
        }
        private set {
            platformId = value;
        }
    }
    public ushort EncodingID {
        get {
            return encodingId;
        }
        private set {
            encodingId = value;
        }
    }
    public ushort LanguageID {
        get {
            return languageId;
        }
        private set {
            languageId = value;
        }
    }
    public ushort NameID {
        get {
            return nameId;
        }
        private set {
            nameId = value;
        }
    }
    public ushort Length {
        get {
            return length;
        }
        private set {
            length = value;
        }
    }
    public ushort Offset {
        get {
            return offset;
        }
        private set {
            offset = value;
        }
    }
    /// <summary>
    /// Equality leaves out Offset, so two records describing the same string at different offsets
    /// count as equal; GetHashCode uses the same five fields to stay consistent with this.
    /// </summary>
    public override bool Equals(object obj) {
        NameRecord other = obj as NameRecord;
        if (other == null) {
            return false;
        }
        return EncodingID == other.EncodingID && LanguageID == other.LanguageID && Length == other.Length && NameID == other.NameID && PlatformID == other.PlatformID;
    }
    /// <summary>
    /// Each field is folded in with multiply-by-23-and-add; in the default unchecked context,
    /// overflow wraps instead of throwing.
    /// </summary>
    public override int GetHashCode() {
        int hash = 17;
        hash = hash * 23 + PlatformID.GetHashCode();
        hash = hash * 23 + EncodingID.GetHashCode();
        hash = hash * 23 + LanguageID.GetHashCode();
        hash = hash * 23 + NameID.GetHashCode();
        hash = hash * 23 + Length.GetHashCode();
        return hash;
    }
    public void Read(FontReader reader) {
        PlatformID = reader.ReadUInt16();
        EncodingID = reader.ReadUInt16();
        LanguageID = reader.ReadUInt16();
        NameID = reader.ReadUInt16();
        Length = reader.ReadUInt16();
        Offset = reader.ReadUInt16();
    }
    public NameRecord() {
    }
}
/// <summary>
/// Coverage range from Start to End whose glyphs map to consecutive coverage indices beginning at
/// StartCoverageIndex.
/// </summary>
internal class RangeRecord {
    private ushort start;
    private ushort end;
    private ushort startCoverageIndex;
    public ushort Start {
        get {
            return start;
        }
        private set {
            start = value;
        }
    }
    public ushort End {
        get {
            return end;
        }
        private set {
            end = value;
        }
    }
    public ushort StartCoverageIndex {
        get {
            return startCoverageIndex;
        }
        private set {
            startCoverageIndex = value;
        }
    }
    /// <summary>
    /// Does not check the glyph against Start or End, so the caller must confirm the glyph is
    /// inside the range. Example: Start 10 and StartCoverageIndex 3 give index 5 for glyph 12.
    /// </summary>
    public int GetCoverageIndex(ushort glyphId) {
        return StartCoverageIndex + glyphId - Start;
    }
    public void Read(FontReader reader) {
        Start = reader.ReadUInt16();
        End = reader.ReadUInt16();
        StartCoverageIndex = reader.ReadUInt16();
    }
    internal void Save(FontWriter writer) {
        writer.WriteUInt16(Start);
        writer.WriteUInt16(End);
        writer.WriteUInt16(StartCoverageIndex);
    }
    public RangeRecord() {
    }
}
}
