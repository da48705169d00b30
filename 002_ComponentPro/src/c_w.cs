/// <summary>
/// The cmap table stores mappings from character codes to glyphs.
/// </summary>
class c_w{
    private ushort numTables;
    private bool hasOpenTypeOutlines;
    /// <summary>
    /// Gets the number of subtables in cmap table.
    /// </summary>
    /// <value>Number of subtables.</value>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort get_NumTables(){
        return this.numTables;
    }
    [System.Runtime.CompilerServices.SpecialName]
    private void set_NumTables(ushort v){
        this.numTables = v;
    }
    /// <summary>
    /// Gets a boolean stating if this is a OpenType cmap table.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool get_HasOpenTypeOutlines(){
        return this.hasOpenTypeOutlines;
    }
    [System.Runtime.CompilerServices.SpecialName]
    private void set_HasOpenTypeOutlines(bool v){
        this.hasOpenTypeOutlines = v;
    }
    public void c_19bbef13(c_lh reader){
        // This consumes a 32-bit value, which is compared with the tag c_bq.o.
        this.set_HasOpenTypeOutlines(c_bq.o == reader.c_559fcf4b());
        this.set_NumTables(reader.c_3d465abd());
        // These three 16-bit reads only advance the stream. Their values are discarded, but they
        // must stay so later reads start at the right place.
        reader.c_3d465abd(); // Skip Subtable offsets
        reader.c_3d465abd(); // Skip Subtable offsets
        reader.c_3d465abd(); // Skip Subtable offsets
    }
}
