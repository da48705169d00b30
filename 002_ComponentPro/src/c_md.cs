/// <summary>
/// A script table holding the default language system for one script.
/// </summary>
class c_md : c_t{
    /// <summary>
    /// Offset to the default language system relative to this table.
    /// </summary>
    private ushort defaultLangSysOffset;
    /// <summary>
    /// Default language system, read when requested.
    /// </summary>
    private c_lx defaultLangSys;
    /// <summary>
    /// Tag of the script.
    /// </summary>
    private uint tag;
    /// <summary>
    /// Create a script table for the given script tag.
    /// </summary>
    public c_md(c_li fontSource, uint scriptTag) : base(fontSource){
        set_ScriptTag(scriptTag);
    }
    /// <summary>
    /// Gets the tag of the script.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public uint get_ScriptTag(){
        return tag;
    }
    [System.Runtime.CompilerServices.SpecialName]
    private void set_ScriptTag(uint v){
        tag = v;
    }
    /// <summary>
    /// Gets the default language system, or <c>null</c> if there is none.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public c_lx get_DefaultLangSys(){
        // An offset of 0 means there is no default language system, and null is returned. Once
        // loaded or read back, the cached value is used.
        if(defaultLangSys == null && defaultLangSysOffset != 0){
            defaultLangSys = ReadLangSys(get_Reader(), defaultLangSysOffset);
        }
        return defaultLangSys;
    }
    /// <summary>
    /// Reads a language system at given offset relative to this script table.
    /// </summary>
    private c_lx ReadLangSys(
            c_lh reader,
            ushort offset){
        reader.c_ca2c603();
        // The offset is relative to this script table, so get_Offset must be set before the first
        // call.
        reader.c_8ae6c17e(get_Offset() + offset, System.IO.SeekOrigin.Begin);
        c_lx result = new c_lx(get_FontSource());
        result.c_19bbef13(reader);
        // Pairs with the call before the seek. The load happens between the two.
        reader.c_56f4e565();
        return result;
    }
    public override void c_19bbef13(c_lh reader){
        // Only the offset is stored here. The language system is read on first request.
        defaultLangSysOffset = reader.c_3d465abd(); // Default language system offset
    }
    /// <summary>
    /// Writes the script tag and its default language system. Scripts without
    /// a default language system are written as a placeholder tag only.
    /// </summary>
    internal override void c_759a07c9(c_m writer){
        // Each script is written in one of two forms: its tag followed by its language system, or
        // the placeholder tag c_bq.p alone.
        if(get_DefaultLangSys() != null){
            writer.c_33979587(get_ScriptTag());
            get_DefaultLangSys().c_759a07c9(writer);
            return;
        }
        // The placeholder tells c_me.c_bf28eea9 that no language system follows, so that it reads
        // nothing more for this entry.
        writer.c_33979587(c_bq.p);
    }
    /// <summary>
    /// Reads the default language system.
    /// </summary>
    internal override void c_bf28eea9(c_lh reader){
        // This reads the compact form, so no offset is used. The value is set directly and
        // get_DefaultLangSys returns it.
        defaultLangSys = new c_lx(get_FontSource());
        defaultLangSys.c_bf28eea9(reader);
    }
    public override string ToString(){
        return c_bq.c_6324dedd(get_ScriptTag());
    }
}
