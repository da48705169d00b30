/// <summary>
/// The first substitution format where a glyph index is added to get the substitute glyph. 
/// </summary>
class c_xj : c_ud{
    /// <summary>
    /// Constant value to add to glyph.
    /// </summary>
    private ushort delta;
    /// <summary>
    /// Create substitution.
    /// </summary>
    public c_xj(c_li fontSource) : base(fontSource){
    }
    /// <summary>
    /// Substitutes all glyphs in sequence according to this substitution rule.
    /// </summary>
    public override c_cs c_62d0edb8(c_cs sequence){
        // Each glyph in produces exactly one glyph out, so the result has the same count.
        c_cs result = new c_cs(sequence.get_Count());
        for(int i = 0; i < sequence.get_Count(); i++ ){
            ushort glyph_id = sequence.get_Item(i).get_GlyphId();
            // A negative coverage index means the glyph is not covered, and it is copied
            // unchanged.
            if(get_Coverage().c_2a383cb0(glyph_id) < 0){
                result.c_c2a74cd5(sequence.get_Item(i));
            }
            else{
                // The sum wraps at 65536. For example, delta 65535 on glyph 10 gives 9.
                result.c_c2a74cd5((ushort)(glyph_id + delta));
            }
        }
        return result;
    }
    public override void c_19bbef13(c_lh reader){
        base.c_19bbef13(reader);
        delta = reader.c_3d465abd();
    }
    /// <summary>
    /// Take care of all registered glyphs and write new constant.
    /// </summary>
    internal override void c_759a07c9(c_m writer){
        // The output order is format, coverage, delta. c_bf28eea9 reads only coverage then delta,
        // so the format must be consumed before it is called.
        writer.c_80961673(1); // Format
        base.c_759a07c9(writer);
        writer.c_80961673(delta); // Delta
    }
    internal override void c_bf28eea9(c_lh reader){
        base.c_bf28eea9(reader);
        delta = reader.c_3d465abd();
    }
}
