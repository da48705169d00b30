/*
 * Holds the glyph program index and turns entries into glyphs on demand. Each glyph runs once
 * through an interpreter built from its top dictionary, and the result is cached with its outlines
 * and optional width. Callers then ask for advance widths or for scaled outlines.
 */
using System.IO;

internal class c_ui : c_mm
{
    private c_cc[] glyphs;
    private c_un topDict;

    public c_ui(c_un topDict, long offset) : base(topDict.File, offset)
    {
        this.topDict = topDict;
    }

    /// <summary>
    /// Interprets glyph programs only when first asked for and caches them; an id at or past Count
    /// throws from the array.
    /// </summary>
    public c_cc this[ushort glyphId]
    {
        get
        {
            if (this.glyphs[glyphId] == null)
            {
                this.glyphs[(int) glyphId] = this.ReadGlyph(base.Reader, this.Offsets[(int) glyphId], this.c_efd02bd5(glyphId));
            }
            return this.glyphs[glyphId];
        }
    }

    /// <summary>
    /// A glyph without its own width gets defaultWidth. Otherwise its stored value is a signed
    /// change from nominalWidth: a stored 65516 reads back as -20, so with a nominal width of 500
    /// the result is 480.
    /// </summary>
    public int c_a1173785(ushort glyphId, int defaultWidth, int nominalWidth)
    {
        c_cc glyph = this[glyphId];
        if (!glyph.HasWidth)
        {
            return defaultWidth;
        }
        return ((short) glyph.AdvancedWidth + nominalWidth);
    }

    /// <summary>
    /// Applies the top dictionary's font matrix, adjusted with size and -size, to the glyph's
    /// outlines and attaches the result to the glyph.
    /// </summary>
    public void c_edf0f790(c_n glyph, double size)
    {
        c_cc charString = this[glyph.GlyphId];
        c_o outlines = charString.Oultlines.c_d24ac227();
        c_b matrix = this.topDict.FontMatrix;
        matrix.c_eea0436a(size, -size, 0.0, 0.0);
        outlines.c_65aaba64(matrix);
        glyph.Outlines = outlines;
    }

    private c_cc ReadGlyph(c_mj reader, uint offset, int length)
    {
        reader.c_ca2c603();
        reader.c_8ae6c17e(this.DataOffset + offset, SeekOrigin.Begin);
        byte[] buffer = new byte[length];
        reader.c_19bbef13(buffer, buffer.Length);
        c_ca interpreter = new c_ca(this.topDict);
        interpreter.Execute(buffer);
        reader.c_56f4e565();
        c_o outlines = interpreter.GlyphOutlines;
        int? width = interpreter.Width;
        ushort? advancedWidth;
        if (!width.HasValue)
        {
            advancedWidth = null;
        }
        else
        {
            // A negative width is kept as its unsigned bit pattern and restored by the short cast
            // in c_a1173785.
            advancedWidth = new ushort?((ushort) width.GetValueOrDefault());
        }
        return new c_cc(outlines, advancedWidth);
    }

    /// <summary>
    /// Sizes the glyph cache to the entry count once the index has been read.
    /// </summary>
    public override void c_19bbef13(c_mj reader)
    {
        base.c_19bbef13(reader);
        this.glyphs = new c_cc[this.Count];
    }
}
