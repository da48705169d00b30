/// <summary>
/// The base of all subsitution systems that substitutes one glyph for another.
/// </summary>
abstract class c_ud : c_ma{
    /// <summary>
    /// Offset to the coverage table where all concerned glyphs are found.
    /// </summary>
    private ushort coverageOffset;
    /// <summary>
    /// Table for determining which glyphs there are relevant substitutions for.
    /// </summary>
    private c_ln coverage;
    /// <summary>
    /// Gets a glyph substitution subtable according to the given format.
    /// </summary>
    internal static c_ud c_8a934506(
            c_li fontSource,
            ushort format){
        // Only formats 1 and 2 are recognised. Any other format gives null.
        switch(format){
            case 1:
                return new c_xj(fontSource);
            case 2:
                return new c_xk(fontSource);
        }
        return null;
    }
    /// <summary>
    /// Create substitution.
    /// </summary>
    public c_ud(c_li fontSource) : base(fontSource){
    }
    /// <summary>
    /// Gets the coverage which decides if glyph should be substituted or not.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    protected c_ln get_Coverage(){
        // The coverage table is loaded from its offset on first use. After c_bf28eea9 the value
        // read back is used instead.
        if(coverage == null){
            coverage = c_a91dbb97(get_Reader(), coverageOffset);
        }
        return coverage;
    }
    public override void c_19bbef13(c_lh reader){
        // Only the coverage offset is read here. Subclasses call this first and then read their
        // own fields.
        coverageOffset = reader.c_3d465abd(); // Coverage offset
    }
    /// <summary>
    /// Include all glyphs that will be looked up when substituting.
    /// </summary>
    internal override void c_759a07c9(c_m writer){
        // This forces the coverage table to load, so every glyph it covers is included in the
        // output.
        get_Coverage().c_759a07c9(writer);
    }
    /// <summary>
    /// Read coverage table.
    /// </summary>
    internal override void c_bf28eea9(c_lh reader){
        // The compact form stores the coverage table inline, so no offset is kept.
        coverage = c_ln.c_7553ed0d(get_FontSource(), reader);
    }
}
